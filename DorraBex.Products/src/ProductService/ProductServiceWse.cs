/*
 * Same IProductService client as ProductService, except that ServiceClient sends the calls through
 * ProductServiceWseClientProtocol, which derives from WseSoapClientProtocol. Each operation
 * returns its first result cast to a string.
 */
using com.ixveLor.ServiceModel;

namespace DorraBex.Products.ProductService
{
    public class ProductServiceWse : ServiceClient, IProductService
    {

        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol()
        {
            return new ProductServiceWseClientProtocol();
        }

        #region IProductService Members

        string IProductService.getProducts()
        {
            return (string) base.Invoke("getProducts", new object[0])[0];
        }

        string IProductService.getExclusiveProducts(System.DateTime lastUpdated)
        {
            return (string)base.Invoke("getExclusiveProducts", new object[] { lastUpdated })[0];
        }

        #endregion

    }
}
