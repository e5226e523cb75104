/*
 * Decides whether the early repayment charge fee on the new mortgage applies. SetRelevance reads
 * the preferred review date, the current mortgage's ERC expiry and the ERC amount directly from
 * the model. It writes a single result on the new mortgage's Fees object.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using DorraBex.Framework.Relevance; using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class FeesErcRelevanceRule : RelevanceRuleWorkaround<ProductTransferDataModel>
    {
        public decimal? ErcAmount;

        public FeesErcRelevanceRule(ProductTransferDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput<decimal?>("ErcAmount", ptdm => ptdm.NewMortgage.Fees.Erc.Amount);
        }

        protected override void AddOutputs()
        {
            AddOutput<Fees.Fee>("Erc", ptdm => ptdm.NewMortgage.Fees.Erc);
        }

        public override void SetRelevance(ProductTransferDataModel model)
        {
            bool isErcRelevant = false;

            // Without a preferred review date the charge stays not relevant, whatever the expiry
            // or amount.
            if (model.PreferredReviewDate.HasValue)
            {
                // A missing expiry counts as still in force. A null amount counts as zero and so
                // gives not relevant. For example, an expiry after the review date with an amount
                // of 500 gives relevant. An expiry on or before the review date gives not
                // relevant.
                isErcRelevant = (!model.CurrentMortgage.ErcExpiry.HasValue || (model.CurrentMortgage.ErcExpiry.Value > model.PreferredReviewDate.Value))
                    && ((model.NewMortgage.Fees.Erc.Amount ?? decimal.Zero) > decimal.Zero);
            }

            SetResult(model.NewMortgage.Fees, "Erc", isErcRelevant);
        }
    }
}
