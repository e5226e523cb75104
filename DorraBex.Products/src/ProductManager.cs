/*
 * Keeps one process-wide product manager that loads product data when constructed and serves
 * products, raw data and views until it is disposed. Instance creates it under a static lock. The
 * private constructor resolves the data provider and reader from the service locator and has the
 * reader read the provider. It then builds a view manager when the data is a ProductDataSet and
 * caches every product. Logging out triggers Dispose, which clears that state and the static
 * reference, so the next Instance call builds a new manager. After disposal, members that check
 * the disposed flag throw the shared ObjectDisposedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Products.Resources;
using DorraBex.Products.Views;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Events;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.Products
{

	/// <summary>
	/// Provides the definition for accessing and managing the Product data.
	/// </summary>
	public class ProductManager : IProductManager, IDisposable
	{
		#region Fields

		/// <summary>
		/// Guards both lazy creation in Instance and the clearing done in Dispose, so the two
		/// cannot interleave.
		/// </summary>
		private static readonly object token = new object();
		private static IProductManager manager;

		private readonly static System.ObjectDisposedException DisposedException =
			new System.ObjectDisposedException(typeof(ProductManager).FullName,
				string.Format("The reference to {0} is invalid. The objects state has been cleared.", typeof(ProductManager).FullName));

		private IProductReader reader;

		private IDataProvider dataProvider;
		private ProductViewManager viewManager;

		private bool disposed = false;

		#endregion

		#region .ctor

		/// <summary>
		/// Gets a singleton instance of ProductManager.
		/// </summary>
		public static IProductManager Instance
		{
			get
			{
				lock (token)
				{
					if (manager == null)
					{
						manager = new ProductManager();
						Logging.Log.Info("Product Manager Singleton instance has been created.");
					}
				}
				return manager;
			}
		}

		/// <summary>
		/// Makes the given manager the one Instance returns from now on. The object being
		/// constructed loads nothing and keeps no reader or provider of its own.
		/// </summary>
		public ProductManager(IProductManager productManager)
		{
			manager = productManager;
		}

		/// <summary>
		/// Default .ctor.
		/// </summary>
		private ProductManager()
		{
			this.dataProvider = ServiceLocator.Instance.Resolve<IDataProvider>();
			this.reader = ServiceLocator.Instance.Resolve<IProductReader>();

			// The reader is fed from the provider first, before the provider's data is fetched for
			// views and before products are listed.
			this.reader.ReadData(this.dataProvider);
			object data = this.dataProvider.GetProductData();
			if (data is ProductDataSet)
			{
				this.viewManager = new ProductViewManager(data as ProductDataSet);
			}
			
			_allProducts = reader.GetAllProducts();

            SystemOptions.ApplicationEvents.Subscribe<UserLoggedOut>(userLoggedOut => Dispose());
		}

	    private Product[] _allProducts;

        public IEnumerable<Product> GetProducts()
        {
            return _allProducts;
        }

	    #endregion

		#region Public Methods

		/// <summary>
		/// Returns Product information.
		/// </summary>
		/// <param name="schemeCode">The scheme code identifying the specific product.</param>
		/// <returns>The product.</returns>
		/// <exception cref="ProductException">Thrown when the product cannot be loaded for any reason.</exception>
		public Product GetProduct(string schemeCode)
		{
		    if (disposed) throw DisposedException;

            // An invalid code throws ArgumentException before the reader is asked.
            ValidateSchemeCode(schemeCode);

			Product result = null;
			try
			{
				result = this.reader.GetProductBySchemeCode(schemeCode);
			}
			catch (ProductException excp)
			{
				Logging.Log.Error(excp.Message, excp);
				throw excp;
			}
			catch (Exception excp)
			{
				Logging.Log.Error(excp.Message, excp);
				// Failures other than ProductException are logged and replaced by a bare
				// ProductException, so callers see one exception type.
				throw new ProductException();
			}

			return result;
		}

	    public bool ProductIsWithdrawn(SchemeCode schemeCode)
	    {
            ValidateSchemeCode(schemeCode.ToString());

			try
			{
			    // A product counts as withdrawn when the lookup raises ProductNotFoundException. A
			    // found product gives false, and any other exception propagates.
			    GetProduct(schemeCode.ToString());
			    return false;
			}
			catch (ProductNotFoundException)
			{
				return true;
			}
	    }

        /// <summary>
        /// Gets the scheme codes of the products registered as exclusive for the intermediary.
        /// </summary>
        /// <param name="intermediaryId">The unique identifier for the intermediary.</param>
        /// <param name="routeId">The route id to find exclusives for.</param>
        public ICollection<string> GetExclusivesSchemeCodes(int intermediaryId, int routeId)
        {
            // The provider is resolved on every call rather than held, and this method does not
            // check the disposed flag.
            return ServiceLocator.Instance.Resolve<IExclusiveProductsProvider>().GetExclusiveProductSchemeCodes(intermediaryId, routeId);
        }

        private void ValidateSchemeCode(string schemeCode)
        {
            var code = new SchemeCode(schemeCode);
            // Only the first validation message becomes the exception text.
            if (!code.IsValid()) throw new System.ArgumentException(code.Errors[0]);
        }

        /// <summary>
		/// Diposes of the object graph.
		/// </summary>
		public void Dispose()
		{
            lock (token)
            {
                // After this, GetProducts returns null.
                _allProducts = null;
                this.dataProvider = null;
                this.reader = null;
                this.disposed = true;
                manager = null;
            }
			Logging.Log.Info("Product Manager Singleton instance has been disposed.");
		}

		#region Navigator methods

		[Obsolete("This method is required for integration into existing Brochureware code and should not be used elsewhere")]
		internal XPathNavigator GetProductDataNavigator()
		{
			if (disposed) throw DisposedException;

			// The dataset is serialised to an XML string and reloaded into an XmlDocument so an
			// XPath navigator can be created over it.
			string xml = GetProductData().GetXml();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XPathNavigator nav = doc.CreateNavigator();

			return nav;
		}
		
		#endregion

		public DataSet GetProductData()
		{
		    if (disposed) throw DisposedException;

            DataSet result = null;
			object data = this.dataProvider.GetProductData();
			if (data is DataSet)
                result = (DataSet)data;
			else
			{
				var ex = new ProductException("The currently configured data provider does not return a DataSet");
				Logging.Log.Error(ex.Message, ex);
				throw ex;
			}

			return result;
		}

		public ICollection GetProductView(ProductViews requiredView)
		{
			return viewManager.GetView(requiredView);
		}
		
		#endregion

	}
}
