namespace DorraBex.Products
{
    /// <summary>
    /// Supplies the product data; the readers and views expect a ProductDataSet.
    /// </summary>
    public interface IDataProvider
    {
        object GetProductData();
    }
}
