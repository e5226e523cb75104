namespace DorraBex.Products
{
    /// <summary>
    /// The product family, read from the ets_family_indicator or, without one, the group name.
    /// </summary>
    public enum ProductRange
    {
        Unknown,
        Together,
        Connection,
        Other
    }
}
