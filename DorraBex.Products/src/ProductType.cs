namespace DorraBex.Products
{
    /// <summary>
    /// The term class of a product's initial rate, as decided by ProductInterestRateProvider.
    /// </summary>
    public enum ProductType
    {
        LessThanFiveYearFixedOrTracker,
        FiveYearFixedOrLonger
    }
}
