/*
 * Decides, per mortgage, whether the question about the customer receiving discounts applies,
 * pairing MortgageType and BuiltWithinSixMonths by index. BuiltWithinSixMonths must be at least as
 * long as MortgageType.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class ReceiveDiscountsRelevanceRule : RelevanceRule<NewLoanDataModel>
	{
		public IllustrationType? IllustrationType;
		public bool? IsCustomBuild;

		public MortgageType?[] MortgageType;
		public bool?[] BuiltWithinSixMonths;

		protected override void AddInputs()
		{
			AddInput("IllustrationType", m => m.Metadata.IllustrationType);
			AddInput("IsCustomBuild", m => m.IsCustomBuild);
			AddInput("MortgageType", m => m.Mortgages.AnyInstance.MortgageType);
			AddInput("BuiltWithinSixMonths", m => m.Mortgages.AnyInstance.Property.BuiltWithinSixMonths);
		}

		protected override void AddOutputs()
		{
			AddOutput("PropertyCustomerReceiveDiscounts", m => m.Mortgages.AnyInstance.Property.PropertyCustomerReceiveDiscounts);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			for (int index = 0; index < MortgageType.Length; index++)
			{
				// Outside buy-to-let, including a null illustration type, the property must be
				// built within six months or the loan must be a custom build. For buy-to-let only
				// a NewLoan mortgage counts. Example: buy-to-let with MortgageType NewLoan gives
				// true regardless of the build date.
				var isRelevant = IllustrationType != Enums.IllustrationType.BuyToLet
					? BuiltWithinSixMonths[index] == true || IsCustomBuild == true
					: MortgageType[index] == Enums.MortgageType.NewLoan;

				yield return CreateResult("PropertyCustomerReceiveDiscounts", isRelevant: isRelevant, index);
			}
		}
	}
}
