/*
 * Decides whether the occupiers section of a product transfer is relevant from three yes/no
 * answers about the transfer. Each answer is registered as an input under the name of its field.
 * The single output points at the occupiers held in the model's financial history.
 */
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
	public class OccupiersProductTransferRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
		public bool? RequiresAdditionalBorrowing;
		public bool? IsTermChanging;
		public bool? IsRepaymentMethodChanging;

		protected override void AddInputs()
		{
			AddInput<bool?>("RequiresAdditionalBorrowing", model => model.RequiresAdditionalBorrowing);
			AddInput<bool?>("IsTermChanging", model => model.IsTermChanging);
			AddInput<bool?>("IsRepaymentMethodChanging", model => model.IsRepaymentMethodChanging);
		}

		protected override void AddOutputs()
		{
			AddOutput<DorraBex.DataModel.Occupiers>("Occupiers", model => model.FinancialHistory.Occupiers);
		}
	
		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// One true answer is enough. If all three are null or false, for example no extra
			// borrowing and no change of term or repayment method, occupiers are not relevant.
			yield return CreateResult("Occupiers", RequiresAdditionalBorrowing == true || IsTermChanging == true || IsRepaymentMethodChanging == true);
		}
    }
}
