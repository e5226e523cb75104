/*
 * Registers six outputs read from an ExistingMortgage model and declares no inputs.
 * DetermineRelevance builds the same fixed result for every output from constants, so the outcome
 * never depends on the model's values.
 */
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.ProductTransfer
{
	public class ExistingMortgageRelevanceRule : RelevanceRule<ExistingMortgage>
	{
		protected override void AddInputs()
		{
		}

		protected override void AddOutputs()
		{
			AddOutput<string>("ProductGroup", model => model.ProductGroup);
			AddOutput<bool?>("AlternateProductRequested", model => model.AlternateProductRequested);
			AddOutput<string>("AlternateProductCode", model => model.AlternateProductCode);
			// These three calls omit the type argument, so each output's registered type is
			// inferred from the model property it reads.
			AddOutput("AdditionalBorrowing", model => model.AdditionalBorrowing);
			AddOutput("RepaymentVehicles", model => model.RepaymentVehicles);
			AddOutput("Fees", model => model.Fees);
		}

		public override System.Collections.Generic.IEnumerable<Framework.Relevance.RelevanceResult> DetermineRelevance()
		{
			// Each name repeats one given in AddOutputs, so adding or renaming an output means
			// changing both lists.
			return new[]
			{
				CreateResult("ProductGroup", false, null),
				CreateResult("AlternateProductRequested", false, null),
				CreateResult("AlternateProductCode", false, null),
				CreateResult("AdditionalBorrowing", false, null),
				CreateResult("RepaymentVehicles", false, null),
				CreateResult("Fees", false, null)
			};
		}
	}
}
