using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.GZip;
using DorraBex.Utilities.Logging;
using com.ixveLor.ServiceModel;
using com.ixveLor.Tasks;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Products;
using System.Text;
using com.ixveLor.ApplicationUpdate.ActivePatch;
using System.Diagnostics;
using System.Security.Cryptography;



namespace DorraBex.Offline.Application
{
	/// <summary>
	/// This task brings the encrypted local product data up to date from the component update
	/// service. The service either replaces it with a full gzipped copy or patches it against the
	/// stored copy, and the task then stores the MD5 hash of the result as the current version.
	/// </summary>
	public class ProductDownloadTask : TaskBase
	{
		private StorageManager storageManager;
		private StringCollection tempFiles = new StringCollection();
		
		public ProductDownloadTask()
		{		
			storageManager = new StorageManager();
		}

		protected override void PerformExecute()
		{

			Logging.Log.Info("Running ProductDownloadTask");

			base.ReportProgress(new ProgressChangedEventArgs("Downloading latest product data", 25));

			 ComponentUpdate update = this.GetUpdate();
			if (update != null) 
				this.ProcessUpdate (update);

			base.ReportProgress(new ProgressChangedEventArgs("Products data is up to date", 50));
			
			// DownloadExclusiveProducts 
			ExclusiveProductsProvider prov = new ExclusiveProductsProvider ();			
			// Exclusive products are fetched whether or not a product update was applied.
			prov.DownloadExclusiveProducts ();
			base.ReportProgress(new ProgressChangedEventArgs("Exclusive product data downloaded", 100));
		}

        public override string Description
        {
            get { return "Updating products..."; }
        }

		 //Generate a temp file name and add to the list to be cleaned up on exit.
		private string GetTempFileName()
		{
			// Every name handed out is recorded so that CleanUp can delete it.
			string file = Path.GetTempFileName();
			this.tempFiles.Add(file);
			return file;
		}

		//Cleanup any temp files so we don't leave anything lying on the disk.
		private void CleanUp()
		{
			foreach (string file in this.tempFiles)
			{
				// Deletion errors are swallowed so that one locked or missing file does not stop
				// the rest from being removed or hide the original exception.
				try{File.Delete(file);}catch{}
			}
		}

		 //Depending on the format of the response from the server process the 
		 //returned ComponentUpdate by either downloading or patching the current
		//products file.
		private void ProcessUpdate(ComponentUpdate update)
		{
			Logging.Log.Info("Processing Updates");
			 try 
			{
				if (update.format != null)
				{
					// ToLower lets the server's "Zip" and "Patch" match case-insensitively. Any
					// other format, or a null format, leaves the stored products untouched.
					switch (update.format.ToLower())
					{
						//we need to patch
						case "patch":
							Logging.Log.Info("Update type is PATCH");
							ApplyPatch (update);						
							break;

						//we need to download
						case "zip":
							Logging.Log.Info("Update type is ZIP");
							ApplyDownload (update);								
							break;
					
						//no action required
						default:
							break;
					}
				}
			}
			finally 
			{
				 //ensure we always cleanup after ourselves
				CleanUp ();
			}
		}
		
		//Initiate a request to the server to check if we are up to date or need a patch or a full products download		
		private ComponentUpdate GetUpdate()
		{
			Logging.Log.Info("Requesting Product Updates from ComponentUpdateService");
			
			//Wrap up the version details of our current products in a ComponentVersion object
			IComponentUpdateService service = (IComponentUpdateService) ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(IComponentUpdateService));
           
            ComponentVersion version = new ComponentVersion();
			version.name = "PRODUCT";
			version.versionSpec = new VersionSpec();
			version.versionSpec.type = "MD5";
			
			try
			{
				// Reading the stored hash can throw a CryptographicException, for example after a
				// backup and restore of the workstation; the request is then sent with a null
				// version rather than failing the task.
				version.versionSpec.version = ProductHash;
			}
			catch(System.Security.Cryptography.CryptographicException)
			{
                //ProductHash still refers to DPAPI (which might cause crypto exception if backup/restore of XP workstation)...
				version.versionSpec.version = null;
			}
			Logging.Log.InfoFormat("... Current Version Information: Name={0}, VersionSpec.Type={1}, VersionSpec.Version={2}", version.name, version.versionSpec.type, version.versionSpec.version);
			
			//Request an update giving them our current version information and supported formats
			ComponentUpdate update = service.getUpdate(version, new string[] {"Zip", "Patch"});

			// A reply that carries neither data nor a format means the products are already
			// current, so it is turned into null and ProcessUpdate is skipped.
			if (update != null && update.data == null && update.format == null) return null;

			Logging.Log.Info("Received resonse from ComponentUpdateService, returning");
			//If a response of null was returned we are already up-to-date
			return update;
		}	
	
		 //Extract and download the latest versin of the products.xml  
		 //Odd caveat: The XML in the database is Gzipped and deflated, this is to make 
		 //retreival via SQL easier because the XPath statement to query the database 
		 //is very large, the zipping and inflating is a workaround.
		public void ApplyDownload(ComponentUpdate update)
		{
			Logging.Log.Info("Downloading product data.");
			base.ReportProgress(new ProgressChangedEventArgs("Downloading product data", 50));

			XmlDocument productNode = new XmlDocument();
			
			try
			{
				Logging.Log.Info ("Attempting to decompress product data...");
					// Create an instance of the MemoryStream to hold the
					// returned data.
				using (MemoryStream memoryStream = new MemoryStream (update.data))
				{
						// Create an instance of the GZipInputStream object.
						// This object is a filter stream that will
						// decompress the stream that passes through it.
					using (GZipInputStream gZipStream = new GZipInputStream (memoryStream))
					{
							// Create an instance of an XmlDocument and pass
							// the decompressed stream to it via a StreamReader
		    				// object so we can retrieve the decompressed data
				    		// and load it into memory (via the Load method).
				    		// Note that we use the Load method because the
					    	// data appears to be too large in some cases to
						    //send as a string via the LoadXml method.
					    productNode.Load (new StreamReader (gZipStream));
					}
				}
				
				Logging.Log.Info ("Successfully decompressed product data...");

				//clear the original data stream
				update.data = null;
			}
			catch (XmlException ex)
			{
				// Malformed XML is reported as a download failure. Gzip errors are not
				// XmlExceptions, so they pass through unwrapped.
				throw ProductExceptionFactory.CreateGettingProductException(ex);
			}
			Logging.Log.Info("Saving products...");	
			SaveUpdate (productNode);
		}
		
		 //Patch the product XML via the Active Patch library
		public void ApplyPatch(ComponentUpdate update)
		{
			Logging.Log.Info("Applying component update patch");
			base.ReportProgress(new ProgressChangedEventArgs("Applying patch", 50));
			
			//Retrieve the current products to a temp file, apply the patch using activepatch and load the resulting product XML			
			XmlDocument productsDocument = (XmlDocument)this.storageManager.GetData(StorageManager.PRODUCT_DATA_KEY);
			
            string sourceFile = GetTempFileName();			
			try
			{
				Logging.Log.InfoFormat("Saving original product data to temp file {0}...", sourceFile);
				// FileMode.Truncate needs an existing file; Path.GetTempFileName has already
				// created an empty one, and Truncate would throw on a missing path.
				using(FileStream fs = new FileStream(sourceFile, FileMode.Truncate, FileAccess.ReadWrite, FileShare.None))
				{
					StreamWriter writer = new StreamWriter(fs);	
					writer.Write(productsDocument.OuterXml);
					// The writer is not disposed, so this Flush is what pushes the buffered text
					// into the file before the using block closes the stream.
					writer.Flush();
				}
				Logging.Log.InfoFormat("... successfully saved.", sourceFile);
			}
			catch(IOException ex)
			{
				Logging.Log.InfoFormat("... an error occured saving the original product data to {0}.", sourceFile);
				throw ProductExceptionFactory.CreatePatchingException(ex);
			}
			

			string patchFile = GetTempFileName();
			try
			{
				Logging.Log.InfoFormat("Saving patch data to temp file {0}...", patchFile);
				using(FileStream fs = new FileStream(patchFile, FileMode.Truncate, FileAccess.ReadWrite, FileShare.None))
				{					
					fs.Write(update.data, 0, update.data.Length);
				}
				Logging.Log.InfoFormat("... successfully saved.", patchFile);
			}
			catch(IOException ex)
			{
				Logging.Log.InfoFormat("... an error occured saving the patch data to {0}.", patchFile);
				throw ProductExceptionFactory.CreatePatchingException(ex);
			}

			string newProductsFile = GetTempFileName();
			try
			{
				Logging.Log.InfoFormat("Applying patch, new product file is {0}.", newProductsFile);
				// The patch reads sourceFile and patchFile and writes the result to
				// newProductsFile; all three come from GetTempFileName and are deleted by CleanUp.
				PatchFile.Apply(patchFile, PatchOptions.IgnoreFileTime | PatchOptions.IgnoreAttributes | PatchOptions.IgnoreReadonly, sourceFile, newProductsFile);
				Logging.Log.InfoFormat("Successfully applied patch.", newProductsFile);
			}
			catch(ActivePatchException ex)
			{
				Logging.Log.InfoFormat("Exception applying patch.\n {0}",ex.Message);
				throw ProductExceptionFactory.CreatePatchingException(ex);
			}
			
			Logging.Log.InfoFormat("Attempting to load patched products from {0}.", newProductsFile);			
			using(FileStream fs = new FileStream(newProductsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// This reuses the loaded document, so its old content is replaced by the patched
				// products before saving.
				productsDocument.Load(fs);
			}
			Logging.Log.InfoFormat("Successfully loaded patched products from {0}.", newProductsFile);
			
			SaveUpdate(productsDocument);
		}
		
		//With an XML product file in memory save it down to our encrypted local storage.
		private void SaveUpdate(XmlDocument products)
		{
			Logging.Log.Info("Saving the updated product data to storage.");
			base.ReportProgress(new ProgressChangedEventArgs("Saving updates", 75));
			
			// The product data is stored before its hash, so the hash never describes data that
			// was not saved.
			this.storageManager.Add(StorageManager.PRODUCT_DATA_KEY, products);
			// The hash is taken over the UTF-8 bytes of OuterXml and sent as the version on the
			// next run. ApplyPatch writes the same OuterXml text as the patch source, so the
			// stored hash and the patched text refer to the same serialization.
			ProductHash = PatchUtility.EncodeHex(PatchUtility.GenerateMd5(Encoding.UTF8.GetBytes(products.OuterXml)));
			Logging.Log.Info("Success.");
		}
	
        //Accessors.
		private string ProductHash 
		{        
			get {return (string) this.storageManager.GetData(StorageManager.PRODUCT_PATCH_ID_KEY);}        
			set {this.storageManager.Add(StorageManager.PRODUCT_PATCH_ID_KEY, value);}
		}	
	}
	
    //Exception factory.
	internal class ProductExceptionFactory 
	{
		private static string mUpToDateException = "Could not verify whether products were up to date.";
		private static string mUpgradeDownloadError = "Unable to download latest product upgrade.";
		private static string mPatchError = "Unable to apply product patch.";
        private static string traceCategory = "Products";
		/// <summary>
		/// The "General" switch decides whether these failures are also written to Trace before the
		/// exception is returned.
		/// </summary>
		private static TraceSwitch generalSwitch = new TraceSwitch("General", "Entire Application");
		
		private ProductExceptionFactory(){}
		
		public static ProductUpdateException CreateUpToDateException(Exception e)
		{
			if (generalSwitch.TraceError)
			{
				Trace.WriteLine(mUpToDateException, traceCategory);
				Trace.WriteLine(e.ToString());
			}
			return new ProductUpdateException(mUpToDateException, e);
		}
		
		public static ProductUpdateException CreateUpToDateException()
		{
			if (generalSwitch.TraceError)
			{
				Trace.WriteLine(mUpToDateException, traceCategory);
			}
			return new ProductUpdateException(mUpToDateException);
		}
		
		public static ProductUpdateException CreateUpgradeException(Exception e)
		{
			if (generalSwitch.TraceError)
			{
				Trace.WriteLine(mUpgradeDownloadError, traceCategory);
				Trace.WriteLine(e.ToString());
			}
			return new ProductUpdateException(mUpgradeDownloadError, e);
		}

		/// <summary>
		/// This builds the same message as CreateUpgradeException and is used when the downloaded
		/// data cannot be parsed.
		/// </summary>
		public static ProductUpdateException CreateGettingProductException(Exception e)
		{
			if (generalSwitch.TraceError)
			{
				Trace.WriteLine(mUpgradeDownloadError, traceCategory);
				Trace.WriteLine(e.ToString());
			}
			return new ProductUpdateException(mUpgradeDownloadError, e);									
		}
		
		public static ProductUpdateException CreatePatchingException(Exception e)
		{
			if (generalSwitch.TraceError)
			{
				Trace.WriteLine(mPatchError, traceCategory);
				Trace.WriteLine(e.ToString());
			}
			return new ProductUpdateException(mPatchError, e);
		}
	}
}
