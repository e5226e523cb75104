namespace DorraBex.Products.ProductService
{
    /// <summary>
    /// The product web service: the full catalogue, and the exclusive products changed since a date.
    /// </summary>
    public interface IProductService
    {
        string getProducts();

        string getExclusiveProducts(System.DateTime lastUpdated);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void getProductsCompletedEventHandler(object sender, getProductsCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void getExclusiveProductsCompletedEventHandler(object sender, getExclusiveProductsCompletedEventArgs e);
}
