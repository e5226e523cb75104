/*
 * Keeps a per-user, locally stored XML file of exclusive product mappings in step with a remote
 * product service. DownloadExclusiveProducts reads the cached file's last_updated stamp and asks
 * the service for changes since then. It then overwrites the file with any non-empty answer.
 * GetExclusiveProductSchemeCodes reads the same file to list the scheme codes mapped to an
 * intermediary and route. Both depend on the current user identity for the file path and key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using com.ixveLor.ServiceModel;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Products.ProductService;
using DorraBex.Security;
using DorraBex.Shared.Encryption;
using DorraBex.Utilities.Logging;

namespace DorraBex.Products
{
    public class ExclusiveProductsProvider : IExclusiveProductsProvider
    {
        private const string FILE_EXTENSION = "prod";

        /// <summary>
        /// Each access creates a new service client through the factory; nothing is cached.
        /// </summary>
        private static IProductService ProductService
        {
            get { return (IProductService)ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(IProductService)); }
        }

        public void DownloadExclusiveProducts()
        {
            // MinValue is what gets sent when the file is missing, unreadable or lacks the
            // attribute.
            DateTime lastUpdated = DateTime.MinValue;

            XmlDocument doc = LoadExclusiveDataFromDisk();
            string xPath = "mortgage_product/@last_updated";
            XmlNode lastUpdatedNode = doc.SelectSingleNode(xPath);
            if (lastUpdatedNode != null)
            {
                lastUpdated = Convert.ToDateTime(lastUpdatedNode.Value);
            }

            //Do the Webservice Exclusive Query
            string result = ProductService.getExclusiveProducts(lastUpdated);
            // An empty reply or the literal text "null" keeps the existing file. Any other reply
            // replaces it wholesale.
            if (!string.IsNullOrEmpty(result) && result != "null")
            {
                SaveExclusiveDataToDisk(result);
            }
        }

        public ICollection<string> GetExclusiveProductSchemeCodes(int intermediaryId, int routeId)
        {
            //xpath e.g. mortgage_product/route_scheme_mappings/intermediary[@id=1007]/route[@id=1]/text()

            ICollection<string> collection = new List<string>();

            XmlDocument doc = LoadExclusiveDataFromDisk();
            string xPath = string.Format("mortgage_product/route_scheme_mappings/intermediary[@id={0}]/route[@id={1}]/text()", intermediaryId, routeId);
            XmlNode node = doc.SelectSingleNode(xPath);

            if (node != null)
            {
                // The node text holds scheme codes joined by "::". For example, "AB1::CD2::"
                // yields AB1 and CD2, with empty pieces dropped. If no node matches, an empty
                // collection is returned.
                string[] schemeCodes = node.Value.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string schemeCode in schemeCodes)
                {
                    collection.Add(schemeCode);
                }
            }

            return collection;
        }

        /// <summary>
        /// Returns an empty document when the file is absent or is not valid XML; the invalid case
        /// is logged. XPath queries on the empty document then find nothing.
        /// </summary>
        internal XmlDocument LoadExclusiveDataFromDisk()
        {
            XmlDocument doc = new XmlDocument();

            StorageManager storage = new StorageManager();
            FileInfo exclusivesFile = this.GetExclusivesFile();
            if (exclusivesFile.Exists)
            {
                try
                {
                    using (Stream stream = storage.LoadFromFile(exclusivesFile, true, UserContext.CurrentIdentity.UserEncryptionKey))
                    {
                        doc.Load(stream);
                    }
                }
                catch (XmlException except)
                {
                    Logging.Log.InfoFormat("Exclusive Products data file is not a valid Xml document: {0}", except.Message);
                }
            }

            return doc;
        }

        private void SaveExclusiveDataToDisk(string exclusiveData)
        {
            StorageManager storage = new StorageManager();
            FileInfo exclusivesFile = this.GetExclusivesFile();

            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(exclusiveData)))
            {
                storage.SaveToFile(exclusivesFile, stream, true, UserContext.CurrentIdentity.UserEncryptionKey);
            }
        }

        /// <summary>
        /// The file is DataFolder/&lt;hash&gt;/&lt;hash&gt;.prod, where the hash is a filename-safe
        /// hash of the current username. Each user therefore gets a separate file.
        /// </summary>
        private FileInfo GetExclusivesFile()
        {
            string filename = SHAHash.GetSafeHashedKeyForFilenames(UserContext.CurrentUsername);
            string datafolder = Path.Combine(StorageLocator.DataFolder, filename);
            return new FileInfo(Path.Combine(datafolder, string.Format("{0}.{1}", filename, FILE_EXTENSION)));
        }
    }
}
