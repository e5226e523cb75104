/*
 * Product web-service client. ServiceClient invokes each named SOAP operation through the
 * ProductServiceClientProtocol that CreateClientProtocol supplies, and the first element of the
 * returned results is cast to the string reply.
 */
using com.ixveLor.ServiceModel;

namespace DorraBex.Products.ProductService
{
    public class ProductService : ServiceClient, IProductService
    {

        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol()
        {
            return new ProductServiceClientProtocol();
        }

        #region IProductService Members

        string IProductService.getProducts()
        {
            return (string)base.Invoke("getProducts", new object[0])[0];
        }

        string IProductService.getExclusiveProducts(System.DateTime lastUpdated)
        {
            return (string)base.Invoke("getExclusiveProducts", new object[] { lastUpdated })[0];
        }

        #endregion

    }
}
