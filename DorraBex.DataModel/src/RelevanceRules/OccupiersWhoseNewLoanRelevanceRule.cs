/*
 * Decides, occupier by occupier on a new loan, whether the Whose field is relevant. It combines
 * the illustration type fixed at construction with the joint flag and each occupier's dependant
 * flag.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OccupiersWhoseNewLoanRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
		private readonly IllustrationType _illustrationType;

		public OccupiersWhoseNewLoanRelevanceRule(IllustrationType illustrationType)
		{
			_illustrationType = illustrationType;
		}

		/// <summary>
		/// Holds one entry per occupier in list order, matching the AnyInstance input path.
		/// </summary>
		public bool?[] IsDependant;
		public bool? IsJoint;
		
		protected override void AddInputs()
		{
			AddInput<bool?>("IsDependant", model => model.FinancialHistory.Occupiers.List.AnyInstance.IsDependant);
			AddInput<bool?>("IsJoint", model => model.Metadata.IsJoint);
		}

		protected override void AddOutputs()
		{
			AddOutput<Whose?>("Whose", model => model.FinancialHistory.Occupiers.List.AnyInstance.Whose);
		}
	
		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// Yields one result per IsDependant entry, tagged with index j, so the Whose field is
			// judged separately for each occupier.
			for (int j = 0; j < IsDependant.Length; j++)
			{
				// Example: a joint buy-to-let with IsDependant {true, false} makes Whose relevant
				// for occupier 0 and not relevant for occupier 1. Any other illustration type
				// gives false at every index.
				yield return CreateResult("Whose", _illustrationType == IllustrationType.BuyToLet && IsJoint == true && IsDependant[j] == true, j);
			}
		}
	}
}
