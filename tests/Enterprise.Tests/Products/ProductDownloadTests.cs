using System;
using System.IO;
using System.Linq;
using DorraBex.Offline.Application;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Products;
using DorraBex.Security;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.Products
{
    /// <summary>
    /// The product download of the after-login tasks (ProductDownloadTask) against the lender's stand-in, and the
    /// catalogue read back as the Illustration's product pickers read it (ProductManager).
    /// </summary>
    [Collection("Security")]
    public class ProductDownloadTests : IDisposable
    {
        private readonly string folder;

        public ProductDownloadTests()
        {
            LenderServices.Use();
            folder = LenderServices.UseOfflineFolder();
            UserContext.Clear();
            Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
            // As the start registers it, and as the logon tasks fetch the user's details before the products.
            ServiceLocator.Instance.Register<DorraBex.Offline.Registration.IRegistrationService>(new DorraBex.Offline.Registration.RegistrationService());
            new DownloadUserAndIMPITask().Execute();
        }

        public void Dispose()
        {
            UserContext.Clear();
            Directory.Delete(folder, true);
        }

        private static IProductManager FreshProductManager()
        {
            // The manager and its data provider keep the catalogue they first read; a fresh pair reads the stored one.
            new ProductManager(null);
            ProductConfig.ConfigureProductManager();
            return ProductManager.Instance;
        }

        [Fact]
        public void TheCatalogueIsDownloadedStoredAndReadBackWithTheUsersExclusiveProducts()
        {
            // A stored catalogue of another version is replaced by the lender's.
            new StorageManager().Add(StorageManager.PRODUCT_PATCH_ID_KEY, "0");

            var task = new ProductDownloadTask();
            task.Execute();
            Assert.Equal(com.ixveLor.Tasks.TaskResult.Success, task.Result);

            IProductManager products = FreshProductManager();
            Product fixedRate = products.GetProduct("R2FX");
            Assert.Equal("2 Year Fixed 75% LTV", fixedRate.Name);
            Assert.True(fixedRate.IsResidential);
            Assert.Equal(4.29m, fixedRate.InterestRates[0].FixedRate);
            Assert.Equal(2, fixedRate.Erc.Count);
            Assert.True(products.GetProduct("B2TR").IsBtl);
            // jbroker's route may offer the exclusive product, which joins the catalogue.
            Assert.True(products.GetProduct("X2FX").IsExclusive);
            Assert.Equal(new[] { "X2FX" }, products.GetExclusivesSchemeCodes(304512, 11).ToArray());
        }

        [Fact]
        public void AnUpToDateCatalogueIsLeftAlone()
        {
            new ProductDownloadTask().Execute();
            var stored = new FileInfo(Path.Combine(StorageLocator.DataFolder, StorageManager.PRODUCT_DATA_KEY));
            DateTime written = stored.LastWriteTimeUtc;
            string hash = (string)new StorageManager().GetData(StorageManager.PRODUCT_PATCH_ID_KEY);

            var again = new ProductDownloadTask();
            again.Execute();

            Assert.Equal(com.ixveLor.Tasks.TaskResult.Success, again.Result);
            stored.Refresh();
            Assert.Equal(written, stored.LastWriteTimeUtc);
            Assert.Equal(hash, (string)new StorageManager().GetData(StorageManager.PRODUCT_PATCH_ID_KEY));
        }
    }
}
