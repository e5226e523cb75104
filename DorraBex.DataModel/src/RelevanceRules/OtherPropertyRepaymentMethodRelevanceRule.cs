/*
 * Works on one other property rather than on the loan model: its repayment method applies only
 * when the property has a mortgage and is not buy-to-let.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class OtherPropertyRepaymentMethodRelevanceRule : RelevanceRule<OtherProperty>
	{
		public bool? HasMortgage;
		public bool? IsBuyToLet;

		protected override void AddInputs()
		{
			AddInput("HasMortgage", m => m.HasMortgage);
			AddInput("IsBuyToLet", m => m.IsBuyToLet);
		}

		protected override void AddOutputs()
		{
			AddOutput("RepaymentMethod", m => m.RepaymentMethod);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// IsBuyToLet must be false, not null, so an unanswered buy-to-let flag keeps the field
			// irrelevant.
			yield return CreateResult("RepaymentMethod", isRelevant: HasMortgage == true && IsBuyToLet == false);
		}
	}
}
