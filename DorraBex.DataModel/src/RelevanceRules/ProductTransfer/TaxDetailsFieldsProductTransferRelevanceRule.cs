using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    /// <summary>
    /// This rule determines whether the tax residency fields are relevant
    /// for the product transfer.
    /// </summary>
    public class TaxDetailsFieldsProductTransferRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        #region Inputs

        // Indicates whether the mortgage being transferred to requires additional funds.
        public bool? RequiresAdditionalBorrowing;

        /// <summary>
        /// True when the new product changes the mortgage term; one of the three answers that can
        /// make the tax fields relevant.
        /// </summary>
        public bool? IsTermChanging;

        /// <summary>
        /// True when the new product changes the repayment method; the third answer that can make
        /// the tax fields relevant.
        /// </summary>
        public bool? IsRepaymentMethodChanging;

        #endregion

        #region Rule Implementation

        /// <summary>
        /// Each input name here must match a public field on this rule, since that field receives
        /// the value read from the model.
        /// </summary>
        protected override void AddInputs()
        {
            AddInput("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
            AddInput("IsTermChanging", m => m.IsTermChanging);
            AddInput("IsRepaymentMethodChanging", m => m.IsRepaymentMethodChanging);
        }

        /// <summary>
        /// Every output registered here needs a matching CreateResult in DetermineRelevance, and
        /// the names must be spelled identically.
        /// </summary>
        protected override void AddOutputs()
        {
            AddOutput("MainSourceOfIncome", m => m.Applicants.AnyInstance.MainSourceOfIncome);
            AddOutput("CountryOfTaxResidence1", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfTaxResidence1);
            AddOutput("CountryOfTaxResidence2", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfTaxResidence2);
            AddOutput("CountryOfTaxResidence3", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfTaxResidence3);
            AddOutput("TaxIdForCountryOfTaxResidence1", m => m.Applicants.AnyInstance.CountryAssociations.TaxIdForCountryOfTaxResidence1);
            AddOutput("TaxIdForCountryOfTaxResidence2", m => m.Applicants.AnyInstance.CountryAssociations.TaxIdForCountryOfTaxResidence2);
            AddOutput("TaxIdForCountryOfTaxResidence3", m => m.Applicants.AnyInstance.CountryAssociations.TaxIdForCountryOfTaxResidence3);
        }

        /// <summary>
        /// This rule runs against a use-case scenario.
        /// Tax Fields are visible only when at least one of the available fields has a YES selection.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            //The DataModel is always updated before the rule is executed, thus we can return here within the scope of the model's MVP
            var isRelevant = RequiresAdditionalBorrowing == true || IsTermChanging == true || IsRepaymentMethodChanging == true;

            // A null answer counts as "no", so all seven fields stay hidden until at least one
            // question is answered "yes".
            yield return CreateResult("MainSourceOfIncome", isRelevant);
            yield return CreateResult("CountryOfTaxResidence1", isRelevant);
            yield return CreateResult("CountryOfTaxResidence2", isRelevant);
            yield return CreateResult("CountryOfTaxResidence3", isRelevant);
            yield return CreateResult("TaxIdForCountryOfTaxResidence1", isRelevant);
            yield return CreateResult("TaxIdForCountryOfTaxResidence2", isRelevant);
            yield return CreateResult("TaxIdForCountryOfTaxResidence3", isRelevant);
        }

        #endregion
    }
}
