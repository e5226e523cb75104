/*
 * Checks the data model's relevance and validation rules: each test binds a model to rules with
 * RuleEngine.BindAndMonitor, then sets properties and reads IsRelevant, HasError or GetErrors,
 * which shows the rules run again on each change. BindNewLoan builds the rule set the legacy forms
 * bind; other tests bind only the single rule they test. The legacy mapping test checks XML paths
 * per form and that LegacyFrameworkAdaptor builds for every form and illustration type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorraBex.Components;
using DorraBex.DataModel;
using DorraBex.DataModel.BusinessRules.Factories;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration;
using DorraBex.DataModel.RelevanceRules;
using DorraBex.DataModel.RelevanceRules.Factories;
using DorraBex.DataModel.RelevanceRules.ProductTransfer;
using DorraBex.DataModel.ValidationRules;
using DorraBex.DataModel.ValidationRules.ProductTransfer;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Shared.Utilities.DataModel;
using Xunit;

namespace Enterprise.Tests.DataModel
{
    public class DataModelRulesTests
    {
        /// <summary>
        /// A new-loan model bound the way the legacy forms bind it: attribute relevance, the
        /// mortgage-required relevance rule, the form's business rules and the part and part check.
        /// </summary>
        private static NewLoanDataModel BindNewLoan(FormType formType)
        {
            // Form type and illustration type are set before the rules are built, because the
            // mortgage-required rule takes them as constructor values.
            var model = new NewLoanDataModel();
            model.Metadata.FormType = formType;
            model.Metadata.IllustrationType = IllustrationType.Residential;
            // Relevance rules read from the model's attributes, such as the form-type markers.
            var relevance = AttributedRelevanceRuleFactory.CreateRulesFromAttributes(model, model).ToList();
            relevance.Add(new MortgageRequiredFieldRelevanceRule(model.Metadata.IllustrationType, model.Metadata.FormType));
            // Business rules are added to the relevance list, as BindAndMonitor takes them there.
            relevance.AddRange(BusinessRulesFactory.GetRules(model));
            // Part and part is the only validation rule bound here.
            RuleEngine.BindAndMonitor(model, relevance, new List<IValidationRule> { new PartAndPartValidationRule() });
            return model;
        }

        [Fact]
        public void DipLoanAmountShowsOnceRepaymentMethodIsChosenAndGivesTheLoanToValue()
        {
            var model = BindNewLoan(FormType.Dip);
            var mortgage = model.Mortgages[0];
            var loan = mortgage.LoanElements[0];

            mortgage.MortgageType = MortgageType.NewLoan;
            // Before a repayment method is chosen, the amount is not relevant.
            Assert.False(loan.IsRelevant(nameof(LoanElement.Amount)));

            loan.RepaymentMethod = RepaymentMethod.CapitalAndInterest;
            loan.Amount = 150000m;
            mortgage.Property.PropertyValue = 200000;

            Assert.True(loan.IsRelevant(nameof(LoanElement.Amount)));
            // 150000 against 200000 gives a loan-to-value of 0.75.
            Assert.Equal(0.75m, mortgage.LoanToValue);

            mortgage.Property.PropertyValue = null;
            // With no property value the loan-to-value is null rather than zero.
            Assert.Null(mortgage.LoanToValue);
        }

        [Fact]
        public void PartAndPartAmountsMustAddUpToTheLoan()
        {
            var mortgage = BindNewLoan(FormType.Dip).Mortgages[0];
            var loan = mortgage.LoanElements[0];
            mortgage.MortgageType = MortgageType.NewLoan;
            loan.RepaymentMethod = RepaymentMethod.PartAndPart;
            loan.Amount = 150000m;
            loan.CapitalRepaymentAmount = 100000m;
            loan.InterestOnlyAmount = 40000m;
            // 100000 plus 40000 is 140000, short of the 150000 loan, so the capital amount has an
            // error.
            Assert.True(loan.HasError(nameof(LoanElement.CapitalRepaymentAmount)));

            loan.InterestOnlyAmount = 50000m;
            // 100000 plus 50000 makes 150000, so the error clears.
            Assert.False(loan.HasError(nameof(LoanElement.CapitalRepaymentAmount)));
        }

        [Fact]
        public void PropertyDetailsAreAskedOnlyForTheMortgageThatNeedsThem()
        {
            var model = new NewLoanDataModel(2, 4);
            // Adds a second mortgage, so each of the two can be given its own type.
            model.Mortgages.Add();
            model.Metadata.FormType = FormType.Dip;
            model.Metadata.IllustrationType = IllustrationType.Residential;
            // Only the property-detail rule is bound, so only it decides Tenure's relevance.
            RuleEngine.BindAndMonitor(model, new List<IRelevanceRule> { new PropertyDetailRelevanceRule() }, new List<IValidationRule>());

            model.Mortgages[0].MortgageType = MortgageType.Remortgage;
            model.Mortgages[1].MortgageType = MortgageType.NewLoan;

            Assert.True(model.Mortgages[0].Property.IsRelevant(nameof(PropertyDetails.Tenure)));
            // The remortgage asks for tenure; the new loan does not.
            Assert.False(model.Mortgages[1].Property.IsRelevant(nameof(PropertyDetails.Tenure)));
        }

        [Theory]
        [InlineData(RepaymentMethod.InterestOnly, true)]
        [InlineData(RepaymentMethod.CapitalAndInterest, false)]
        public void SaleOfOtherPropertyLtvCapHoldsOnlyForInterestOnlyBorrowing(RepaymentMethod repaymentMethod, bool hasError)
        {
            var model = new ProductTransferDataModel();
            RuleEngine.BindAndMonitor(model, new List<IRelevanceRule>(), new List<IValidationRule> { new AdditionalBorrowingInterestOnlyWithSaleOfOtherPropertyLtvValidationRule() });

            model.Metadata.IllustrationType = IllustrationType.Residential;
            model.NewMortgage.RepaymentVehicles[0].Type = RepaymentVehicleType.SaleOfOtherProperty;
            model.NewMortgage.AdditionalBorrowing.RepaymentMethod = repaymentMethod;
            // A loan-to-value of 0.9, with a sale of another property as the repayment vehicle.
            model.NewMortgage.LoanToValue = 0.9m;

            // Only interest-only borrowing reports an error on the amount.
            Assert.Equal(hasError, model.NewMortgage.AdditionalBorrowing.HasError(nameof(AdditionalBorrowing.Amount)));
        }

        [Fact]
        public void ResidentialStatusDetailOutsideItsCharactersSaysIncorrectFormat()
        {
            var residence = BindNewLoan(FormType.Dip).Applicants[0].Residence;
            residence.ResidentialStatusDetail = "Lodger!";

            // Exactly one message is expected, and its text is "Incorrect format".
            Assert.Equal(new[] { "Incorrect format" }, residence.GetErrors(nameof(Residence.ResidentialStatusDetail)).Cast<string>());
        }

        [Fact]
        public void FormTypeAttributesHideFieldsOfOtherForms()
        {
            // DateOfExchange is marked [Faf] only.
            Assert.False(BindNewLoan(FormType.Dip).Mortgages[0].IsRelevant(nameof(Mortgage.DateOfExchange)));
            // The same mortgage field is relevant once the form is a FAF.
            Assert.True(BindNewLoan(FormType.Faf).Mortgages[0].IsRelevant(nameof(Mortgage.DateOfExchange)));
        }

        [Fact]
        public void LegacyFieldsMapPerFormAndEveryFormBinds()
        {
            var model = new NewLoanDataModel();
            var applicant = model.Applicants[0];
            var loan = model.Mortgages[0].LoanElements[0];

            // One field, the surname, maps to a different legacy field name for each form.
            Assert.Equal("./applicant_list/applicant[1]/field[@name='txtSurname']/text()", applicant.GetLegacyXmlPath("Surname", FormType.Kfi, IllustrationType.Residential));
            Assert.Equal("./applicant_list/applicant[1]/field[@name='tbSurname2']/text()", applicant.GetLegacyXmlPath("Surname", FormType.Dip, IllustrationType.Residential));
            Assert.Equal("./applicant_list/applicant[1]/field[@name='tbSurnameApp2']/text()", applicant.GetLegacyXmlPath("Surname", FormType.Faf, IllustrationType.Residential));
            // A DIP keeps each mortgage in the property list; a residential FAF keeps its one mortgage on the data node.
            Assert.Equal("./Property_list/Property[1]/field[@name='tbSecuredLoanAmount']/text()", loan.GetLegacyXmlPath("Amount", FormType.Dip, IllustrationType.Residential));
            // The same loan amount is on the data node for a residential FAF and in the property
            // list for a DIP.
            Assert.Equal("./field[@name='tbSecuredLoanAmount']/text()", loan.GetLegacyXmlPath("Amount", FormType.Faf, IllustrationType.Residential));

            // Three forms by two illustration types give six bindings, each built on an empty data
            // node.
            foreach (var formType in new[] { FormType.Kfi, FormType.Dip, FormType.Faf })
            foreach (var illustrationType in new[] { IllustrationType.Residential, IllustrationType.BuyToLet })
            {
                var formModel = new NewLoanDataModel();
                formModel.Metadata.FormType = formType;
                formModel.Metadata.IllustrationType = illustrationType;
                // Throws when a mapped collection has neither a mapping nor an ignore for the form.
                new LegacyFrameworkAdaptor(formModel, formModel.Metadata, new XmlDocument { InnerXml = "<data/>" }.DocumentElement, x => { });
            }
        }

        private class Bands : ILTVBandHelper
        {
            /// <summary>
            /// Three bands: 0-60, 60-75 and 75-85.
            /// </summary>
            public List<LTVBand> LTVBands { get; set; } = new List<LTVBand> { new LTVBand(0, 60), new LTVBand(60, 75), new LTVBand(75, 85) };
        }

        /// <summary>
        /// 0.70 falls in 60-75 and 0.80 in 75-85, so the band changes; 0.72 stays in 60-75; with
        /// 200000 below 250000 the valuation is not higher and no notes are asked.
        /// </summary>
        [Theory]
        [InlineData(0.70, 0.80, 300000, 250000, true)]   // higher valuation, LTV band 60-75 to 75-85
        [InlineData(0.70, 0.72, 300000, 250000, false)]  // same band
        [InlineData(0.70, 0.80, 200000, 250000, false)]  // valuation not higher
        public void ValuationNotesAreAskedWhenAHigherValuationChangesTheLtvBand(double currentLtv, double newLtv, int newValue, int currentValue, bool expected)
        {
            var model = new ProductTransferDataModel();
            RuleEngine.BindAndMonitor(model, new List<IRelevanceRule> { new ValuationNotesRelevanceRule { LtvBandHelper = new Bands() } }, new List<IValidationRule>());

            model.CurrentMortgage.Property.PropertyValue = currentValue;
            model.NewMortgage.Property.PropertyValue = newValue;
            // Attribute arguments cannot be decimal, so the rows pass doubles, which are cast
            // here.
            model.CurrentMortgage.LoanToValue = (decimal)currentLtv;
            model.NewMortgage.LoanToValue = (decimal)newLtv;

            Assert.Equal(expected, model.IsRelevant(nameof(ProductTransferDataModel.ValuationNotes)));
        }
    }
}
