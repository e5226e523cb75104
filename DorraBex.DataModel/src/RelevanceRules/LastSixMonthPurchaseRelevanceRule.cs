/*
 * Makes a mortgage's IsLastSixMonthPurchase field relevant only for a remortgage on a buy-to-let
 * illustration. The illustration type is taken once from the FormMetadata passed to the
 * constructor, while the mortgage type is bound per Mortgage as an input.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class LastSixMonthPurchaseRelevanceRule : RelevanceRule<Mortgage>
    {
        /// <summary>
        /// This nullable enum is copied at construction, so later changes to the metadata's
        /// illustration type are not seen by this rule.
        /// </summary>
        private IllustrationType? _illustrationType;

        public MortgageType? MortgageType;

        public LastSixMonthPurchaseRelevanceRule(FormMetadata formMetadata)
        {
            _illustrationType = formMetadata.IllustrationType;
        }

        protected override void AddInputs()
        {
            AddInput(nameof(MortgageType), mortgage => mortgage.MortgageType);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(Mortgage.IsLastSixMonthPurchase), mortgage => mortgage.IsLastSixMonthPurchase);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Both values must be present, so a null illustration type or a null mortgage type
            // gives false.
            var isLastSixMonthPurchase = _illustrationType.HasValue && MortgageType.HasValue
                && _illustrationType.Value == Enums.IllustrationType.BuyToLet
                && MortgageType.Value == Enums.MortgageType.Remortgage;

            yield return CreateResult(nameof(Mortgage.IsLastSixMonthPurchase), isLastSixMonthPurchase);
        }
    }
}
