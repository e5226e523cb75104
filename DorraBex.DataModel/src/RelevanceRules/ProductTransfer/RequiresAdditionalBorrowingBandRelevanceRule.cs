/*
 * Makes the additional-borrowing question relevant for every behavioural band of the current
 * mortgage except the literal "A".
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class RequiresAdditionalBorrowingBandRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public String BehaviouralBand;

        protected override void AddInputs()
        {
            AddInput<String>(nameof(BehaviouralBand), m => m.CurrentMortgage.BehaviouralBand);
        }

        protected override void AddOutputs()
        {
            AddOutput<Boolean?>(nameof(ProductTransferDataModel.RequiresAdditionalBorrowing), m => m.RequiresAdditionalBorrowing);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Calling Equals on the literal means a null band compares false instead of throwing,
            // so a null band or a lowercase a both leave the question relevant.
            return new RelevanceResult[]
            {
                CreateResult(nameof(ProductTransferDataModel.RequiresAdditionalBorrowing), !"A".Equals(BehaviouralBand))
            };

        }
    }
}
