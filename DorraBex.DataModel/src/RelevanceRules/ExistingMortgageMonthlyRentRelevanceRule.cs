/*
 * Decides, for each applicant residence entry, whether the main and optional monthly rent fields
 * apply. A form-level condition (a buy-to-let illustration or a custom build) is computed once.
 * Then each entry is paired by index across the two occupancy arrays and yields one MonthlyRent
 * result and one MonthlyRentOptional result. Both occupancy arrays must be at least as long as
 * NatureOfOccupancy.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class ExistingMortgageMonthlyRentRelevanceRule : RelevanceRule<NewLoanDataModel>
	{
		public IllustrationType? IllustrationType;
		public bool? IsCustomBuild;

		public NatureOfOccupancy?[] NatureOfOccupancy;
		public NatureOfOccupancy?[] NatureOfOccupancyOptional;

		protected override void AddInputs()
		{
			AddInput("IllustrationType", m => m.Metadata.IllustrationType);
			AddInput("IsCustomBuild", m => m.IsCustomBuild);
			AddInput("NatureOfOccupancy", m => m.Applicants.AnyInstance.Residence.NatureOfOccupancy);
			AddInput("NatureOfOccupancyOptional", m => m.Applicants.AnyInstance.ResidenceOptional.NatureOfOccupancy);
		}

		protected override void AddOutputs()
		{
			AddOutput("MonthlyRent", m => m.Applicants.AnyInstance.Residence.MonthlyRent);
			AddOutput("MonthlyRentOptional", m => m.Applicants.AnyInstance.ResidenceOptional.MonthlyRent);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// Comparisons on nullable values are false for null, so a missing illustration type
			// together with a null custom-build flag makes every rent field irrelevant.
			var isRelevantForForm = IllustrationType == Enums.IllustrationType.BuyToLet
			                        || IsCustomBuild == true;

			for (int index = 0; index < NatureOfOccupancy.Length; index++)
			{
				var natureOfOccupancy = NatureOfOccupancy[index];
				var isRelevant = isRelevantForForm && (
					natureOfOccupancy == Enums.NatureOfOccupancy.TenantFurnished
					|| natureOfOccupancy == Enums.NatureOfOccupancy.TenantUnfurnished
				);
				yield return CreateResult("MonthlyRent", isRelevant: isRelevant, index);

				// Read at the same position as the main array, so an optional array shorter than
				// NatureOfOccupancy throws IndexOutOfRangeException here.
				var optionalNatureOfOccupancy = NatureOfOccupancyOptional[index];
				var isOptionalRelevant = isRelevantForForm && (
					optionalNatureOfOccupancy == Enums.NatureOfOccupancy.TenantFurnished
					|| optionalNatureOfOccupancy == Enums.NatureOfOccupancy.TenantUnfurnished
				);
				yield return CreateResult("MonthlyRentOptional", isRelevant: isOptionalRelevant, index);
			}
		}
	}
}
