using DorraBex.ViewModels.Tabs;
using Xunit;

namespace Enterprise.Tests.FormsControls
{
    /// <summary>
    /// Legacy tab names map to the view-model tab Ids and back; tabs without a view model map to
    /// nothing.
    /// </summary>
    public class MainTabNamesHelpersTests
    {
        [Theory]
        [InlineData("tabDirectDebit", "DirectDebit")]
        [InlineData("tab2ndApp", "Applicant2")]
        [InlineData("tabProperty3", "Property3")]
        [InlineData("mainTabIllustration", "Illustration")]
        public void MainTabNamesAndIdsMapBothWays(string legacyName, string id)
        {
            Assert.Equal(id, legacyName.ConvertMainTabNameToId());
            Assert.Equal(legacyName, id.ConvertMainTabIdToLegacyName());
        }

        [Fact]
        public void SubTabNamesMapToTheirViewModelIdsAndBack()
        {
            Assert.Equal("Employed2", "tabEmployment2".ConvertSubTabNameToViewModelId());
            Assert.Equal("tabEmployment2", "Employed2".ConvertViewModelIdToSubTabName());
            Assert.Equal("CreditCommitments", "tabLoanDetails".ConvertSubTabNameToViewModelId());
            Assert.Equal("tabIntIntro", "GeneralInformation".ConvertViewModelIdToSubTabName());
            Assert.Null("mainTab1stApp".ConvertMainTabNameToId());
            Assert.Null("tabProperty".ConvertMainTabNameToId());
            Assert.Null("tabHiddenFields".ConvertSubTabNameToViewModelId());
        }
    }
}
