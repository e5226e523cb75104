namespace DorraBex.Products
{
    /// <summary>
    /// Whether a product is for portfolio landlords: "Y" Yes, "N" No, "O" Optional; a product with
    /// no flag is NotApplicable.
    /// </summary>
    public enum IsPortfolioLandlord
    {
        NotApplicable,
        Yes,
        No,
        Optional
    }
}
