namespace DorraBex.Products
{
    /// <summary>
    /// The product views ProductManager.GetProductView gives; ProductViewManager says which
    /// products each holds.
    /// </summary>
    public enum ProductViews
    {
        MainView,
        ProductTransferView,
        BuyToLet,
        BuyToLetInterestRates,
        NrrfForm,
        PopAsst,
        CustomerServices
    }
}
