/*
 * Registers one shared instance each of the product reader, data provider and exclusive products
 * provider with the service locator. Call it before resolving those interfaces.
 */
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.Products
{
    public static class ProductConfig
    {
        public static void ConfigureProductManager()
        {
            ServiceLocator.Instance.Register<IProductReader>(new DataSetProductReader());
            ServiceLocator.Instance.Register<IDataProvider>(new StorageDataProvider());
            ServiceLocator.Instance.Register<IExclusiveProductsProvider>(new ExclusiveProductsProvider());
        }
    }
}
