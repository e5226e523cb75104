/*
 * Marks each of the three fee amounts on a Fees object as relevant only when the selected product
 * carries that fee. Each input flag is registered under its own field name, and DetermineRelevance
 * pairs it with the fee output of the same kind.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class FeesRelevanceRule : RelevanceRule<Fees>
    {
        public bool? SelectedProductHasApplicationFee;
        public bool? SelectedProductHasValuationFee;
        public bool? SelectedProductHasProductFee;

        protected override void AddInputs()
        {
            AddInput(nameof(SelectedProductHasApplicationFee), fees => fees.SelectedProductHasApplicationFee);
            AddInput(nameof(SelectedProductHasValuationFee), fees => fees.SelectedProductHasValuationFee);
            AddInput(nameof(SelectedProductHasProductFee), fees => fees.SelectedProductHasProductFee);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(Fees.Application), fees => fees.Application);
            AddOutput(nameof(Fees.Valuation), fees => fees.Valuation);
            AddOutput(nameof(Fees.Product), fees => fees.Product);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // GetValueOrDefault(false) makes an unknown (null) flag hide its fee, so only an
            // explicit true shows it; the result names must match the names given in AddOutputs.
            return new[]
            {
            CreateResult(nameof(Fees.Application), SelectedProductHasApplicationFee.GetValueOrDefault(false)),
            CreateResult(nameof(Fees.Valuation), SelectedProductHasValuationFee.GetValueOrDefault(false)),
            CreateResult(nameof(Fees.Product), SelectedProductHasProductFee.GetValueOrDefault(false)),
            };
        }
    }
}
