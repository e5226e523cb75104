/*
 * Makes an other property's tenure relevant only when IsBuyToLet is exactly false. A true or null
 * flag hides it, so tenure stays hidden until the buy-to-let question is answered.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class OtherPropertyTenureRelevanceRule : RelevanceRule<OtherProperty>
	{
		public bool? IsBuyToLet;

		protected override void AddInputs()
		{
			AddInput("IsBuyToLet", m => m.IsBuyToLet);
		}

		protected override void AddOutputs()
		{
			AddOutput("Tenure", m => m.Tenure);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			yield return CreateResult("Tenure", isRelevant: IsBuyToLet == false);
		}
	}
}
