using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace DorraBex.Products
{
    /// <summary>
    /// Provides the definition for accessing and managing the Product data.
    /// </summary>
    public interface IProductManager
    {
        Product GetProduct(string schemeCode);

        IEnumerable<Product> GetProducts();

        bool ProductIsWithdrawn(SchemeCode schemeCode);

        ICollection<string> GetExclusivesSchemeCodes(int intermediaryId, int routeId);

        DataSet GetProductData();

        ICollection GetProductView(ProductViews requiredView);
    }
}
