/*
 * Marks ProductTransferDataModel.NonAdvisedReason relevant only when AdvisedSale is explicitly
 * false. It reads the AdvisedSale field, which shares its name with the single input.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class CurrentMortgageReasonNonAdvisedRelevance : RelevanceRule<ProductTransferDataModel>
    {
        public bool? AdvisedSale;

        protected override void AddInputs()
        {
            AddInput("AdvisedSale", (ProductTransferDataModel current) => current.AdvisedSale);
        }

        protected override void AddOutputs()
        {
            AddOutput("NonAdvisedReason", (ProductTransferDataModel current) => current.NonAdvisedReason);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null AdvisedSale gives false, so the reason stays hidden until the sale is
            // recorded as non-advised.
            yield return CreateResult("NonAdvisedReason", AdvisedSale.HasValue && !AdvisedSale.Value);
        }
    }
}
