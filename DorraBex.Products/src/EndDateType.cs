namespace DorraBex.Products
{
    /// <summary>
    /// The end date type flag of a rate or charge period, as given in the catalogue ("F", "T", "V").
    /// </summary>
    public enum EndDateType
    {
        F,
        T,
        V
    }
}
