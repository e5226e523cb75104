/*
 * Tests the DIP and Illustration rules that need no form: when the guarantor question is shown and
 * where its answer is stored, the extra remortgage arrangement fee set by system tokens, whether
 * form data with errors still allows generation, which applicant is porting, and how the summary
 * address is built. The constructor loads the reference data manager before it switches
 * GUARANTOR_FUNCTIONALITY on, and the tokens set here stay in the shared system token store.
 * Dispose switches the guarantor token off again and unregisters the data model configuration.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Offline.Forms.AIP;
using DorraBex.Offline.Forms.KFI;
using DorraBex.Offline.Forms.Shared.Model.DIP;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Products;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.FormsKfiAip
{
    public class FormsKfiAipTests : IDisposable
    {
        /// <summary>
        /// Runs before every test, so each one starts with the guarantor feature on.
        /// </summary>
        public FormsKfiAipTests()
        {
            ServiceLocator.Instance.Register<IDataModelConfiguration>(DataModelConfiguration.Instance);
            // The reference data's defaults load first, as at the program's start, so they don't replace these values later.
            DorraBex.Offline.Storage.ReferenceDataManager.GetReferenceDataManager();
            // The guarantor tests rely on this token being "1". One test switches it off part way
            // through, and Dispose resets it to "0" in any case.
            RALDAROConfiguration.SystemTokenStore.SetSystemToken("GUARANTOR_FUNCTIONALITY", "1");
        }

        public void Dispose()
        {
            RALDAROConfiguration.SystemTokenStore.SetSystemToken("GUARANTOR_FUNCTIONALITY", "0");
            ServiceLocator.Instance.Register<IDataModelConfiguration>(null);
        }

        /// <summary>
        /// Returns the root element of the parsed XML, which the tests pass in as form data.
        /// </summary>
        private static XmlNode Xml(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void KfiGuarantor_NeverTheFirstApplicant_OfferedToOthersUntilOneIsAGuarantor_ResidentialOnly()
        {
            // Each array holds one guarantor answer per applicant, by index.
            var none = new[] { YesNoState.No, YesNoState.NotSet, YesNoState.NotSet };
            var thirdIs = new[] { YesNoState.No, YesNoState.No, YesNoState.Yes };

            // Applicant 0 is never offered the question, and its answer comes back as No.
            GuarantorState first = KFIModelWrapper.ShouldShowGuarantor(0, IllustrationType.Residential, none);
            Assert.False(first.Visible);
            Assert.Equal(YesNoState.No, first.YesNoState);

            // Applicant 1 is offered the question while no applicant is yet a guarantor.
            Assert.True(KFIModelWrapper.ShouldShowGuarantor(1, IllustrationType.Residential, none).Visible);
            // Another applicant is already the guarantor: the question is hidden from the second...
            Assert.False(KFIModelWrapper.ShouldShowGuarantor(1, IllustrationType.Residential, thirdIs).Visible);
            // ...but stays with the guarantor, showing the answer.
            GuarantorState third = KFIModelWrapper.ShouldShowGuarantor(2, IllustrationType.Residential, thirdIs);
            Assert.True(third.Visible);
            Assert.Equal(YesNoState.Yes, third.YesNoState);

            // Buy-to-let hides the question even when no one is a guarantor, and it reports No.
            GuarantorState buyToLet = KFIModelWrapper.ShouldShowGuarantor(1, IllustrationType.BuyToLet, none);
            Assert.False(buyToLet.Visible);
            Assert.Equal(YesNoState.No, buyToLet.YesNoState);

            // With the feature token off, the question is hidden even for residential.
            RALDAROConfiguration.SystemTokenStore.SetSystemToken("GUARANTOR_FUNCTIONALITY", "0");
            Assert.False(KFIModelWrapper.ShouldShowGuarantor(1, IllustrationType.Residential, none).Visible);
        }

        [Fact]
        public void KfiGuarantor_TheAnswerIsStoredOnTheCurrentApplicant()
        {
            // The first applicant's answer is empty and the second's is "1".
            XmlNode kfi = Xml("<data><applicant_list>"
                + "<applicant><field name='ynApplicantIsGuarantor' value=''/></applicant>"
                + "<applicant><field name='ynApplicantIsGuarantor' value='1'/></applicant>"
                + "</applicant_list></data>");
            var wrapper = new KFIModelWrapper(kfi, null);

            // Asking for applicant 0 of 2 reports No, and the next line shows that "2" has been
            // written into that applicant's field.
            Assert.Equal(YesNoState.No, wrapper.ShouldShowGuarantor(0, 2, IllustrationType.Residential).YesNoState);
            Assert.Equal("2", kfi.SelectSingleNode("applicant_list/applicant[1]/field/@value").Value);
            // Applicant 1 is shown the question, and its stored "1" is left as it was.
            Assert.True(wrapper.ShouldShowGuarantor(1, 2, IllustrationType.Residential).Visible);
            Assert.Equal("1", kfi.SelectSingleNode("applicant_list/applicant[2]/field/@value").Value);
        }

        [Fact]
        public void KfiArrangementFee_OnARemortgage_TakesTheExtraFeeOfTheIllustrationType_OnSecuredAndUnsecuredBorrowing()
        {
            // Residential adds 250 above a 60,000 threshold; buy-to-let adds 500 above 100,000.
            var tokens = RALDAROConfiguration.SystemTokenStore;
            tokens.SetSystemToken("RESI_ADDITIONAL_BORROWING_THRESHOLD", "60000");
            tokens.SetSystemToken("RESI_ADDITIONAL_PRODUCT_FEE", "250");
            tokens.SetSystemToken("BTL_ADDITIONAL_BORROWING_THRESHOLD", "100000");
            tokens.SetSystemToken("BTL_ADDITIONAL_PRODUCT_FEE", "500");
            // ProductFees has a non-public constructor, so it is built by reflection with scheme
            // "SCHEME" and its Arrangement is set to 999.
            var fees = (ProductFees)Activator.CreateInstance(typeof(ProductFees), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "SCHEME" }, null);
            typeof(ProductFees).GetProperty("Arrangement").SetValue(fees, 999m);
            // 150,000 secured and 20,000 unsecured against 100,000 outstanding raise 70,000.
            var wrapper = new KFIModelWrapper(Xml("<data><field name='txtSecuredLoanAmountProxy'>150000</field>"
                + "<field name='txtUnsecuredLoan'>20000</field><field name='txtOutstandingBalance'>100000</field></data>"), null);

            // The 70,000 raised is above the residential 60,000 threshold, so the fee is 999 + 250
            // = 1249.
            Assert.Equal(1249, wrapper.ProcessArrangementFees(fees, true, IllustrationType.Residential));
            // For buy-to-let, 70,000 is below the 100,000 threshold, so the fee stays at 999.
            Assert.Equal(999, wrapper.ProcessArrangementFees(fees, true, IllustrationType.BuyToLet));
            // With false in place of true, no extra fee is added even for residential.
            Assert.Equal(999, wrapper.ProcessArrangementFees(fees, false, IllustrationType.Residential));
        }

        [Fact]
        public void KfiGenerate_IsRefusedOnlyForAnInScopeFieldInError()
        {
            var storage = new StorageManager();
            // Builds one field with the given in_scope flag and the same error level on both the
            // errors node and the error inside it.
            Func<string, string, bool> valid = (scope, level) => storage.IsFormDataValid(Xml(
                "<data><field name='txtSurname' in_scope='" + scope + "'>x<errors error_level='" + level + "'><error error_level='" + level + "'/></errors></field></data>"));

            // An in-scope field at level 2 makes the data invalid.
            Assert.False(valid("1", "2"));
            // An out-of-scope field is ignored, even at level 3.
            Assert.True(valid("0", "3"));
            // Level 1, a mandatory field that has been given, does not block generation.
            Assert.True(valid("1", "1"));
        }

        /// <summary>
        /// Builds DIP data from the joint flag and each applicant's porting answer, then wraps it
        /// in the rules.
        /// </summary>
        private static DIPDataModelRules Dip(string joint, string app1Porting, string app2Porting)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<data><field name='grpbxJoint.yesNoJoint' value='" + joint + "'/><applicant_list>"
                + "<applicant><field name='yesNoPortExistingMortgage' value='" + app1Porting + "'/></applicant>"
                + "<applicant><field name='yesNoPortExistingMortgage' value='" + app2Porting + "'/></applicant>"
                + "</applicant_list></data>");
            return new DIPDataModelRules(new DIPDataModel(doc));
        }

        [Fact]
        public void DipPorting_CountsTheSecondApplicantOnlyOnAJointApplication()
        {
            // With joint at "2", the second applicant's "1" is not counted, so the application is
            // not porting.
            Assert.False(Dip("2", "2", "1").IsAPortingApplication());
            Assert.True(Dip("1", "2", "1").IsAPortingApplication());
            // On a joint application with only the second applicant at "1", that applicant is the
            // one porting.
            Assert.Equal(DIPDataModelRules.Applicant2Index, Dip("1", "2", "1").WhichApplicantIsPorting());
            // When both answers are "1", the first applicant is reported.
            Assert.Equal(DIPDataModelRules.Applicant1Index, Dip("1", "1", "1").WhichApplicantIsPorting());
        }

        [Fact]
        public void DipSummaryAddress_NeedsANameOrNumberStreetTownAndPostcode_AndJoinsTheFlatToTheHouseName()
        {
            // With a house name, the "2" is joined in front of it and "12" does not appear. The
            // empty value is dropped, and the hyphen in the postcode becomes a space.
            ArrayList named = DIPModelWrapper.MakeAddressList("Oak Court", "2", "12", "High St", "", "Leeds", "West Yorks", "LS1-1AA");
            Assert.Equal(new[] { "2 Oak Court", "High St", "Leeds", "West Yorks", "LS1 1AA" }, named.ToArray());

            // Without a house name, "Flat 3" stands alone and "12" is joined to the street. The
            // empty county is dropped.
            ArrayList numbered = DIPModelWrapper.MakeAddressList("", "Flat 3", "12", "High St", "Headingley", "Leeds", "", "LS6 1AA");
            Assert.Equal(new[] { "Flat 3", "12 High St", "Headingley", "Leeds", "LS6 1AA" }, numbered.ToArray());

            // An empty postcode makes the address incomplete, so the result is null.
            Assert.Null(DIPModelWrapper.MakeAddressList("", "", "12", "High St", "", "Leeds", "", ""));
        }
    }
}
