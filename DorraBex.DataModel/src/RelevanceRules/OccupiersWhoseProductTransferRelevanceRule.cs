/*
 * Applies the per-occupier Whose test to product transfers, with no illustration-type condition.
 * An occupier's Whose field is relevant when the application is joint and that occupier is a
 * dependant.
 */
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OccupiersWhoseProductTransferRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
		public bool?[] IsDependant;
		public bool? IsJoint;
		
		protected override void AddInputs()
		{
			AddInput<bool?>("IsDependant", model => model.FinancialHistory.Occupiers.List.AnyInstance.IsDependant);
			AddInput<bool?>("IsJoint", model => model.Metadata.IsJoint);
		}

		protected override void AddOutputs()
		{
			AddOutput<DorraBex.DataModel.Enums.Whose?>("Whose", model => model.FinancialHistory.Occupiers.List.AnyInstance.Whose);
		}
	
		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// An empty IsDependant array yields no results at all.
			for (int j = 0; j < IsDependant.Length; j++)
			{
				// A null IsJoint, or a null dependant flag, counts as not relevant for that index.
				yield return CreateResult("Whose", IsJoint == true && IsDependant[j] == true, j);
			}
		}

    }
}
