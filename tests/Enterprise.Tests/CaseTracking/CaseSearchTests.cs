using System;
using System.IO;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.CaseTracking
{
    /// <summary>
    /// Case Management's list of saved cases, as the search index holds them.
    /// </summary>
    public class CaseSearchTests
    {
        public CaseSearchTests()
        {
            if (Environment.GetEnvironmentVariable("PROGRAMDATA") == null)
                Environment.SetEnvironmentVariable("PROGRAMDATA", Path.Combine(Path.GetTempPath(), "Enterprise.Tests." + Guid.NewGuid().ToString("N")));
            ServiceLocator.Instance.TearDown();
            ServiceLocator.Instance.Register<ISearchIndex>(new SearchIndex());
        }

        [Fact]
        public void ASavedCase_IsFoundByTheIntermediaryItsFormNames()
        {
            XmlNode data = new StorageManager().GetConfigData(StorageManager.KFI_CONFIG_KEY).SelectSingleNode("/form/data");
            data.SelectSingleNode("field[@name='cboIntermediary']/@value").Value = "304512";
            string id = string.Empty;
            new StorageManager().AddForm("KFI", ref id, string.Empty, data, true);

            var cases = new ApplicationMetadataRepository(new SearchIndexCaseReader(SearchIndex.Instance));
            Assert.Contains(cases.GetApplicationMetadata(new FilterOptions { Intermediary = 304512 }), c => c.StorageKey == "KFI" + id);
            Assert.DoesNotContain(cases.GetApplicationMetadata(new FilterOptions { Intermediary = 407733 }), c => c.StorageKey == "KFI" + id);
        }

        [Fact]
        public void ASavedBuyToLetDip_IsListedWithItsPropertyAsTheMaster()
        {
            XmlNode data = new StorageManager().GetConfigData(StorageManager.AIP_CONFIG_KEY).SelectSingleNode("/form/data");
            data.SelectSingleNode("field[@name='yesNoBuyToLet']/@value").Value = "1";
            string id = string.Empty;
            new StorageManager().AddForm("BTLDIP", ref id, string.Empty, data, true);

            Case dip = new ApplicationMetadataRepository(new SearchIndexCaseReader(SearchIndex.Instance)).GetApplicationMetadata(int.Parse(id));
            Property property = Assert.Single(dip.PropertyList);
            Assert.True(property.IsMasterProperty);
        }
    }
}
