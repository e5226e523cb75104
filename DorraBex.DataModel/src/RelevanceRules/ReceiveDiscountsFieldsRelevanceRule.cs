/*
 * Shows a property's incentives amount and discount details only when the customer is recorded as
 * receiving discounts. Both outputs use the same test, so a null flag hides both.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class ReceiveDiscountsFieldsRelevanceRule : RelevanceRule<PropertyDetails>
	{
		public bool? PropertyCustomerReceiveDiscounts;

		protected override void AddInputs()
		{
			AddInput("PropertyCustomerReceiveDiscounts", m => m.PropertyCustomerReceiveDiscounts);
		}

		protected override void AddOutputs()
		{
			AddOutput("IncentivesAmount", m => m.IncentivesAmount);
			AddOutput("PropertyDiscountDetails", m => m.PropertyDiscountDetails);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// Both results are yielded in this order and carry no index.
			yield return CreateResult("IncentivesAmount", isRelevant: PropertyCustomerReceiveDiscounts == true);
			yield return CreateResult("PropertyDiscountDetails", isRelevant: PropertyCustomerReceiveDiscounts == true);
		}
	}
}
