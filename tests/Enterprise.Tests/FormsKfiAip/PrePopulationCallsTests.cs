/*
 * Saves a DIP built from AIP_CONFIG's blank data with one field changed, generates an Illustration
 * (KFI) from it, and then generates a DIP from that Illustration. Each result is read back and its
 * manager name, carried value and source id are checked. The constructor points PROGRAMDATA at a
 * temp folder when it is unset, clears the service locator and registers a new search index before
 * any saving.
 */
using System;
using System.IO;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.Offline.Storage;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.FormsKfiAip
{
    /// <summary>
    /// The Illustration's and the DIP's pre-population calls, as the forms make them: the form made is
    /// the type named that is not the stored form's own.
    /// </summary>
    public class PrePopulationCallsTests
    {
        /// <summary>
        /// Runs before each test, so every test saves through a freshly registered index.
        /// </summary>
        public PrePopulationCallsTests()
        {
            if (Environment.GetEnvironmentVariable("PROGRAMDATA") == null)
                Environment.SetEnvironmentVariable("PROGRAMDATA", Path.Combine(Path.GetTempPath(), "Enterprise.Tests." + Guid.NewGuid().ToString("N")));
            ServiceLocator.Instance.TearDown();
            ServiceLocator.Instance.Register<ISearchIndex>(new SearchIndex());
        }

        /// <summary>
        /// Takes the blank data node from the config, sets one field's value attribute, and stores
        /// it; AddForm fills in the empty id. The stored key is formName followed by the id.
        /// </summary>
        private static string Save(string formName, string configKey, string field, string value)
        {
            XmlNode data = new StorageManager().GetConfigData(configKey).SelectSingleNode("/form/data");
            data.SelectSingleNode(field + "/@value").Value = value;
            string id = string.Empty;
            new StorageManager().AddForm(formName, ref id, string.Empty, data, true);
            return id;
        }

        [Fact]
        public void AnIllustrationFromADip_AndADipFromAnIllustration_AreMadeFromTheStoredForm()
        {
            // KFIForm.PrePopulateFromDip: GenerateForm(KFI, DIP, "DIP<id>")
            string dipId = Save("DIP", StorageManager.AIP_CONFIG_KEY, "field[@name='grpbxSharedOwnership.yesNoSharedOwnership']", "1");
            string kfiId;
            // GenerateForm returns a load result and gives the new form's id through the out
            // parameter; the Illustration is read back under "KFI" plus that id.
            Assert.Equal(formLoadResult.Success, PrePopulation.GenerateForm(new StorageManager(), raldaroFormType.KFI, raldaroFormType.DIP, "DIP" + dipId, out kfiId, null));
            XmlDocument kfi = (XmlDocument)new StorageManager().GetData("KFI" + kfiId);
            Assert.Equal("kfiForm", kfi.SelectSingleNode("/form/data/@mgr_name").Value);
            // The shared ownership value "1" set on the DIP carries over to the Illustration.
            Assert.Equal("1", kfi.SelectSingleNode("/form/data/field[@name='grpbxSharedOwnership.yesNoSharedOwnership']/@value").Value);

            // AIPForm's DIP from an Illustration: GenerateForm(AIP, DIP, "KFI<id>")
            string newDipId;
            // Although AIP is named as the first type, the result is read back under the "DIP"
            // prefix with manager name "aipForm".
            Assert.Equal(formLoadResult.Success, PrePopulation.GenerateForm(new StorageManager(), raldaroFormType.AIP, raldaroFormType.DIP, "KFI" + kfiId, out newDipId, null));
            XmlDocument dip = (XmlDocument)new StorageManager().GetData("DIP" + newDipId);
            Assert.Equal("aipForm", dip.SelectSingleNode("/form/data/@mgr_name").Value);
            // The new DIP records the full storage key of the Illustration as its source.
            Assert.Equal("KFI" + kfiId, dip.SelectSingleNode("/form/data/formids/sourceformid/@value").Value);
        }
    }
}
