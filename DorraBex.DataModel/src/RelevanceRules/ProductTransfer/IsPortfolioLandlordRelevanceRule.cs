/*
 * Makes the portfolio landlord question relevant only for buy-to-let illustrations. The
 * illustration type is read from the model metadata.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class IsPortfolioLandlordRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public IllustrationType? IllustrationType;

        protected override void AddInputs()
        {
            AddInput("IllustrationType", m => m.Metadata.IllustrationType);
        }

        protected override void AddOutputs()
        {
            AddOutput("IsPortfolioLandlord", m => m.FinancialHistory.IsPortfolioLandlord);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Only BuyToLet gives true. Residential or a null type gives false.
            yield return CreateResult("IsPortfolioLandlord", IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet);
        }
    }
}
