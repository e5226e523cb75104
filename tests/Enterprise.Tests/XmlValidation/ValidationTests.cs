/*
 * These xUnit tests check validation results. The constructor and Dispose reset shared static
 * state, namely the service locator's configuration and the current loan form instance, so each
 * test starts from a fresh model with the buy-to-let LTV tokens set. One test drives a
 * ValidationController against an XML field node and reads the error attributes it writes. The
 * others call Validate with a Hashtable, which collects error values keyed by property path, and
 * then assert on those entries.
 */
using System;
using System.Collections;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.Validation;
using DorraBex.Offline.Validation.AIPValidation;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.XmlValidation
{
    /// <summary>
    /// Tests in the same named collection do not run in parallel in xUnit, which matters here
    /// because each test rewrites the static locator and the form instance.
    /// </summary>
    [Collection("XmlValidation")]
    public class ValidationTests : IDisposable
    {
        public ValidationTests()
        {
            // Without a configuration the model's lists take their default sizes.
            ServiceLocator.Instance.Register<IDataModelConfiguration>(null);
            // Clearing before setting leaves no model from an earlier test behind, and building it
            // before the configuration is registered keeps the defaults.
            NewLoanDataModel.ClearCurrentFormInstance();
            NewLoanDataModel.SetCurrentFormInstance(new NewLoanDataModel());
            ServiceLocator.Instance.Register<IDataModelConfiguration>(DataModelConfiguration.Instance);
            // The reference data's defaults load first, as at the program's start, so they don't replace these values later.
            DorraBex.Offline.Storage.ReferenceDataManager.GetReferenceDataManager();
            // These limits, 75 and 85 percent, are the ones the LTV test expects to see in its
            // results.
            RALDAROConfiguration.SystemTokenStore.SetSystemToken("BTL_MAX_LTV", "75");
            RALDAROConfiguration.SystemTokenStore.SetSystemToken("BTL_PORTFOLIO_LANDLORD_MAX_LTV", "85");
        }

        public void Dispose()
        {
            ServiceLocator.Instance.Register<IDataModelConfiguration>(null);
            NewLoanDataModel.ClearCurrentFormInstance();
        }

        /// <summary>
        /// Every property built here is buy-to-let with a term of 25, so each test varies only the
        /// price, the loan and the repayment method.
        /// </summary>
        private static AIPPropertyValidator BtlProperty(string price, string loan, string repayment = "2")
        {
            return new AIPPropertyValidator
            {
                IsBuyToLet = true,
                HomePurchasePrice = price,
                SecuredLoan = loan,
                RepaymentMethod = repayment,
                TermOfLoan = "25",
            };
        }

        [Fact]
        public void Controller_RecordsTheFieldsErrorLevelInTheData()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<data><field name='tbName'>{null}</field></data>");
            XmlNode field = doc.SelectSingleNode("data/field");
            var controller = new ValidationController(null);
            controller.Attributes["required"] = "mandatory";
            controller.setDataNode(field);

            // An empty mandatory field is an error, a filled one only mandatory.
            controller.SetValidation(errorLevel.NONE, "Enter a name", 1);
            Assert.Equal("2", field.SelectSingleNode("errors/error/@error_level").Value);
            Assert.Equal("Enter a name", field.SelectSingleNode("errors/error/@error_text").Value);
            field.FirstChild.Value = "Smith";
            controller.SetValidation(errorLevel.NONE, "Enter a name", 2);
            // Here the level is read from the errors element itself, the summary for the field.
            Assert.Equal("1", field.SelectSingleNode("errors/@error_level").Value);

            // A problem is kept with its text; with no level and not mandatory the error goes.
            controller.SetValidation(errorLevel.PROBLEM, "Bad name", 3);
            Assert.Equal("3", field.SelectSingleNode("errors/error/@error_level").Value);
            controller.Attributes["required"] = "optional";
            controller.SetValidation(errorLevel.NONE, "No error", 4);
            Assert.Null(field.SelectSingleNode("errors/error"));
            // The errors element remains after its error child is removed, and its level drops to
            // "0".
            Assert.Equal("0", field.SelectSingleNode("errors/@error_level").Value);
        }

        [Fact]
        public void AipProperty_RejectsAPartAndPartSplitThatDoesNotAddUp()
        {
            AIPPropertyValidator property = BtlProperty("400000", "150000", "3");
            property.CapitalAndInterestAmount = "100000";
            property.InterestOnlyAmount = "40000";
            var results = new Hashtable();

            // With 100,000 plus 40,000 making 140,000 against a loan of 150,000, the split does
            // not add up, so the same code is set on both fields.
            property.Validate(results, null);

            Assert.Equal("FAF0017", results["SecuredLoan"]);
            Assert.Equal("FAF0017", results["InterestOnlyAmount"]);

            property.InterestOnlyAmount = "50000";
            // The Hashtable keeps entries between calls, so it is cleared before each new run.
            results.Clear();
            // Now 100,000 plus 50,000 equals the 150,000 loan, so SecuredLoan gets no entry.
            property.Validate(results, null);
            Assert.Null(results["SecuredLoan"]);
        }

        [Fact]
        public void BtlLtv_RejectsALoanAboveTheMaximumOnlyForThatLandlord()
        {
            var results = new Hashtable();
            // 160,000 of 200,000 is 80 percent, above the 75 token, so both fields get the code
            // together with the limit as a string array.
            BtlProperty("200000", "160000").Validate(results, null);
            Assert.Equal(new[] { "E0129", "75" }, (string[])results["SecuredLoan"]);
            Assert.Equal(new[] { "E0129", "75" }, (string[])results["HomePurchasePrice"]);

            // The limit is inclusive.
            results.Clear();
            // 150,000 of 200,000 is exactly 75 percent, which passes.
            BtlProperty("200000", "150000").Validate(results, null);
            Assert.Null(results["SecuredLoan"]);

            // A portfolio landlord has its own limit.
            NewLoanDataModel.CurrentFormInstance.FinancialHistory.IsPortfolioLandlord = true;
            results.Clear();
            // The same 80 percent is under the portfolio landlord's 85 limit.
            BtlProperty("200000", "160000").Validate(results, null);
            Assert.Null(results["SecuredLoan"]);
        }

        [Fact]
        public void AipUnsecuredLoan_IsCappedByItsOwnPropertysPrice()
        {
            // 15% (the reference data's max_pc) of 100,000 is 15,000, below the 25,000 maximum;
            // the second property's 15% of 200,000 is above it, so the maximum is its cap.
            var aip = new AIPValidator { AllowsUnsecured = "1", HasApplicantEver = "2" };
            aip.Properties.Add(new AIPPropertyValidator { IsPrimaryResidence = "1", HomePurchasePrice = "100000", UnsecuredAmount = "16000" });
            aip.Properties.Add(new AIPPropertyValidator { IsPrimaryResidence = "1", HomePurchasePrice = "200000", UnsecuredAmount = "20000" });
            var results = new Hashtable();

            // Unlike the property tests, this call passes the loaded reference data, which
            // supplies the percentage cap.
            aip.Validate(results, DorraBex.Offline.Storage.ReferenceDataManager.ReferenceData);

            // 16,000 exceeds the first property's 15,000 cap, and the key carries the property's
            // index.
            Assert.Equal("AIP0055", ((string[])results["Properties[0].UnsecuredAmount"])[0]);
            // 20,000 is within the second property's 25,000 cap.
            Assert.Null(results["Properties[1].UnsecuredAmount"]);
        }
    }
}
