/*
 * Decides whether the interest-only conversion fee on the new mortgage applies. SetRelevance reads
 * the model directly and writes one result on the new mortgage's Fees object. Because it asks the
 * model whether InterestOnlyFeeApplicable is itself relevant, the outcome depends on relevance
 * already recorded for that field.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using DorraBex.Framework.Relevance; using DorraBex.Framework.Relevance.Rules; using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class FeesInterestOnlyConversionFeeRelevanceRule : RelevanceRuleWorkaround<ProductTransferDataModel>
    {
        public bool? InterestOnlyFeeApplicable;
        public decimal? InterestOnlyConversionAmount;

        public FeesInterestOnlyConversionFeeRelevanceRule(ProductTransferDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput<bool?>("InterestOnlyFeeApplicable", mr => mr.InterestOnlyFeeApplicable);
            AddInput<decimal?>("InterestOnlyConversionAmount", mr => mr.NewMortgage.Fees.InterestOnlyConversion.Amount);
        }

        protected override void AddOutputs()
        {
            AddOutput<Fees.Fee>("InterestOnlyConversion", mr => mr.NewMortgage.Fees.InterestOnlyConversion);
        }

        public override void SetRelevance(ProductTransferDataModel model)
        {
            // All three conditions must hold: the flag field is relevant, the flag is explicitly
            // true, and the amount is above zero. A null amount becomes 0, so for example an
            // applicable fee with no amount entered gives not relevant.
            var isRelevant = model.IsRelevant(StringFrom.Expr(() => model.InterestOnlyFeeApplicable)) && model.InterestOnlyFeeApplicable == true
                             && (model.NewMortgage.Fees.InterestOnlyConversion.Amount ?? 0) > 0;
            SetResult(model.NewMortgage.Fees, "InterestOnlyConversion", isRelevant);
        }
    }
}
