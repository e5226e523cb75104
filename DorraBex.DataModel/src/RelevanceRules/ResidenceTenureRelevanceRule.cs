/*
 * Decides, per applicant residence entry, whether the main and optional tenure fields apply.
 * Unlike the other rules, the illustration type is passed to the constructor instead of being
 * registered as an input, so it stays the same for the life of an instance. The two occupancy
 * arrays are read at the same index and yield one Tenure and one TenureOptional result per entry.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class ResidenceTenureRelevanceRule : RelevanceRule<NewLoanDataModel>
	{
		/// <summary>
		/// Set once by the constructor: when it is anything other than BuyToLet, every tenure
		/// result is false.
		/// </summary>
		private readonly IllustrationType _illustrationType;

		public ApplicantOneOrBoth?[] WhoseMortgage;
		public NatureOfOccupancy?[] NatureOfOccupancy;
		public NatureOfOccupancy?[] NatureOfOccupancyOptional;

		public ResidenceTenureRelevanceRule(IllustrationType illustrationType)
		{
			_illustrationType = illustrationType;
		}

		protected override void AddInputs()
		{
			AddInput("WhoseMortgage", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.WhoseMortgage);
			AddInput("NatureOfOccupancy", m => m.Applicants.AnyInstance.Residence.NatureOfOccupancy);
			AddInput("NatureOfOccupancyOptional", m => m.Applicants.AnyInstance.ResidenceOptional.NatureOfOccupancy);
		}

		protected override void AddOutputs()
		{
			AddOutput("Tenure", m => m.Applicants.AnyInstance.Residence.Tenure);
			AddOutput("TenureOptional", m => m.Applicants.AnyInstance.ResidenceOptional.Tenure);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			for (int index = 0; index < NatureOfOccupancy.Length; index++)
			{
				// Each field is relevant only for a home owner in its own residence slot. For
				// example, BuyToLet with a HomeOwner main residence and a TenantFurnished optional
				// residence makes Tenure relevant and TenureOptional not.
				var isRelevant = _illustrationType == IllustrationType.BuyToLet && NatureOfOccupancy[index] == Enums.NatureOfOccupancy.HomeOwner;
				var isTenureOptionalRelevant = _illustrationType == IllustrationType.BuyToLet && NatureOfOccupancyOptional[index] == Enums.NatureOfOccupancy.HomeOwner;

				yield return CreateResult("Tenure", isRelevant, index);
				yield return CreateResult("TenureOptional", isTenureOptionalRelevant, index);
			}
		}
	}
}
