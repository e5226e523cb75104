/*
 * Makes the value and postcode of other properties relevant only for a portfolio landlord. Unlike
 * the per-property rules, it yields one result per field with no index, driven by the single
 * IsPortfolioLandlord answer.
 */
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertyPortfolioLandlordFieldRelevanceRule : RelevanceRule<FinancialHistory>
    {
		public bool? IsPortfolioLandlord;

        protected override void AddInputs()
        {
            AddInput<bool?>("IsPortfolioLandlord", m => m.IsPortfolioLandlord);
        }

        protected override void AddOutputs()
        {
            AddOutput<int?>("PropertyValue", m => m.OtherProperties.Properties.AnyInstance.PropertyValue);
            AddOutput<string>("Postcode", m => m.OtherProperties.Properties.AnyInstance.Postcode);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Null and false both leave the fields not relevant.
            yield return CreateResult("PropertyValue", IsPortfolioLandlord == true);
            yield return CreateResult("Postcode", IsPortfolioLandlord == true);
        }
    }
}
