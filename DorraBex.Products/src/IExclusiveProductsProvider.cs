/*
 * Downloads exclusive products and returns the exclusive scheme codes for an intermediary and
 * route.
 */
using System.Collections.Generic;

namespace DorraBex.Products
{
    public interface IExclusiveProductsProvider
    {
        void DownloadExclusiveProducts();

        ICollection<string> GetExclusiveProductSchemeCodes(int intermediaryId, int routeId);
    }
}
