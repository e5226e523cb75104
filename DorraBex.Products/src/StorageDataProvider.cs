/*
 * Loads the product dataset once and returns the same cached dataset on every later call. The data
 * comes from XML held in local storage, with exclusive product groups read from disk appended to
 * it.
 */
namespace DorraBex.Products
{
	using System;
	using System.Data;
	using System.Xml;
	using System.Xml.XPath;
	using DorraBex.Offline.Storage;
	using DorraBex.Offline.Registration;
	using DorraBex.Offline.UserData;
	using DorraBex.Products.Resources;
	using DorraBex.Utilities;
	using DorraBex.Utilities.Logging;

    /// <summary>
	/// This DataProvider provides access to Product data from the local storage mechanism.
	/// </summary>
	internal class StorageDataProvider:IDataProvider
	{
	    #region Fields

		/// <summary>
		/// Per-instance lock, so concurrent first calls load the dataset only once.
		/// </summary>
		private readonly object token = new object();
		private ProductDataSet products;

		#endregion

		#region IDataProvider implementation

		public object GetProductData()
		{
			DateTime timeOfStarting = DateTime.Now;
			lock (token)
			{
				if (products == null)
				{
					var loaded = new ProductDataSet();
				
					var productXml = GetProductXml();
					XmlNodeReader reader = null;
					try
					{
						reader = new XmlNodeReader(productXml);
						loaded.ReadXml(reader);
						// AcceptChanges makes the loaded values the Original row version that
						// ProductInterestRateProvider reads. The field is set only after a
						// successful read, so a failed load is retried on the next call.
						loaded.AcceptChanges();
						this.products = loaded;
					}
					finally
					{
						if (reader != null)
							reader.Close();
					}

					Logging.Log.InfoFormat("Product DataSet initialise took : {0} seconds", (DateTime.Now-timeOfStarting).TotalSeconds.ToString());
				}
				// Logs the row count of the fourth table when there is one; otherwise it logs only
				// the table count.
				if (products.Tables.Count > 3)
				{
					Logging.Log.InfoFormat("Product table loaded with {0} rows", products.Tables[3].Rows.Count);
				}
				else
				{
					Logging.Log.InfoFormat("Product dataset only contains {0} Tables", products.Tables.Count);
				}
			}
			return this.products;
		}

		#endregion

		#region Xml Retrieval Methods

		protected XmlDocument GetProductXml()
		{
            var XmlData = new StorageManager().GetData(StorageManager.PRODUCT_DATA_KEY) as XmlDocument;

            // Missing stored data, or a user with the UnderBranch role, starts from an empty
            // mortgage_product root, so only the exclusive product groups end up in it.
            if (XmlData == null || UserManager.ObsoleteCurrentUser.usrRole == UserRole.UnderBranch)
            {
                XmlData = new XmlDocument();
                XmlData.LoadXml("<mortgage_product/>");
            }

            var nodeList = new ExclusiveProductsProvider().LoadExclusiveDataFromDisk().SelectNodes("mortgage_product/product_group");
            foreach (XmlNode node in nodeList)
                XmlData.DocumentElement.AppendChild(XmlData.ImportNode(node, true));

			return XmlData;
		}

		#endregion

	}

}
