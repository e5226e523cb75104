/*
 * Decides whether the within budget question shows on a product transfer model; that answer then
 * feeds the expenditure, future costs and budget notes rules in this folder.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class WithinBudgetRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public bool? IsStraightBalanceSwap;
        public IllustrationType? IllustrationType;

        protected override void AddInputs()
        {
            AddInput(nameof(IsStraightBalanceSwap), mrdm => mrdm.IsStraightBalanceSwap);
            AddInput(nameof(IllustrationType), mrdm => mrdm.Metadata.IllustrationType);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(FinancialSituation.WithinBudget), mrdm => mrdm.FinancialSituation.WithinBudget);
        }

        /// <summary>
        /// Example: Residential with swap null or true gives true, Residential with swap false
        /// gives false, and BuyToLet or a null illustration type gives false whatever the swap
        /// answer.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Residential only; an unanswered straight balance swap (null) is treated like a yes,
            // so the budget question shows until it is answered no.
            var isRelevant = IllustrationType.HasValue && IllustrationType.Value == DorraBex.DataModel.Enums.IllustrationType.Residential && (!IsStraightBalanceSwap.HasValue || IsStraightBalanceSwap.Value);
            return new[] { CreateResult(nameof(FinancialSituation.WithinBudget), isRelevant) };
        }
    }
}
