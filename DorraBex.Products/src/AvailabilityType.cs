namespace DorraBex.Products
{
    /// <summary>
    /// Availability indicator of a product: "M" Mandatory, "O" Optional, "N" NotApplicable. Hide
    /// and Show name the same values as seen by a product transfer: a first-time-buyer indicator
    /// of "N" hides the product from first-time buyers, and a mortgage-review indicator of "M"
    /// shows it for mortgage review.
    /// </summary>
    public enum AvailabilityType
    {
        NotApplicable,
        Optional,
        Mandatory,
        Hide = NotApplicable,
        Show = Mandatory
    }
}
