/*
 * Makes the number of buy-to-let properties relevant only when the financial history says
 * mortgaged buy-to-lets are held.
 */
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class HowManyBtlsRelevanceRule: RelevanceRule<FinancialHistory>
	{
		public bool? HasMortgagedBtls;

		protected override void AddInputs()
		{
			AddInput<bool?>("HasMortgagedBtls", financialHistory => financialHistory.HasMortgagedBtls);
		}

		protected override void AddOutputs()
		{
			AddOutput<int?>("HowManyBtls", financialHistory => financialHistory.HowManyBtls);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// Comparing the nullable flag with true treats null the same as false, so the count
			// stays not relevant until the question is answered yes.
			yield return CreateResult("HowManyBtls", HasMortgagedBtls == true);
		}
	}
}
