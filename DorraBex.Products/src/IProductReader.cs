namespace DorraBex.Products
{
    /// <summary>
    /// Builds Product objects from the data of an IDataProvider loaded through ReadData.
    /// </summary>
    public interface IProductReader
    {
        void ReadData(IDataProvider provider);

        Product GetProductBySchemeCode(string schemeCode);

        Product[] GetAllProducts();
    }
}
