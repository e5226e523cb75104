/*
 * Makes the HasMortgagedBtls question relevant only when the illustration type read from the
 * metadata is buy-to-let.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class HasMortgagedBtlsRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public IllustrationType? IllustrationType;

        protected override void AddInputs()
        {
            AddInput(nameof(IllustrationType), m => m.Metadata.IllustrationType);
        }

        protected override void AddOutputs()
        {
            AddOutput("HasMortgagedBtls", m => m.FinancialHistory.HasMortgagedBtls);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Enums.IllustrationType is qualified because the field IllustrationType hides the
            // enum's name here; a null field compares unequal, giving not relevant.
            yield return CreateResult("HasMortgagedBtls", IllustrationType == Enums.IllustrationType.BuyToLet);
        }
    }
}
