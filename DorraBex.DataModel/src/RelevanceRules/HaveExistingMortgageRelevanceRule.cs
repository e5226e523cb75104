/*
 * Decides, per applicant, whether the existing-mortgage question applies, yielding one
 * HaveExistingMortgage result for each entry of that array. The occupancy, current-address and
 * whose-mortgage arrays are read at the same index. Each of them must therefore be at least as
 * long as HaveExistingMortgage.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class HaveExistingMortgageRelevanceRule : RelevanceRule<NewLoanDataModel>
	{
		public FormType? FormType;
		public bool?[] HaveExistingMortgage;
		public bool?[] IsCurrentAddress;
		public NatureOfOccupancy?[] NatureOfOccupancy;
		public NatureOfOccupancy?[] NatureOfOccupancyOptional;
		public ApplicantOneOrBoth?[] WhoseMortgage;

		protected override void AddInputs()
		{
			AddInput("FormType", m => m.Metadata.FormType);
			AddInput("HaveExistingMortgage", m => m.Applicants.AnyInstance.HaveExistingMortgage);
			AddInput("IsCurrentAddress", m => m.Applicants.AnyInstance.Residence.IsCurrentAddress);
			AddInput("NatureOfOccupancy", m => m.Applicants.AnyInstance.Residence.NatureOfOccupancy);
			AddInput("NatureOfOccupancyOptional", m => m.Applicants.AnyInstance.ResidenceOptional.NatureOfOccupancy);
			AddInput("WhoseMortgage", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.WhoseMortgage);
		}

		protected override void AddOutputs()
		{
			AddOutput("HaveExistingMortgage", m => m.Applicants.AnyInstance.HaveExistingMortgage);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			for (int index = 0; index < HaveExistingMortgage.Length; index++)
			{
				// Relevant when the applicant is a home owner at the main residence and either the
				// form is a Dip or the address is current. It is also relevant when the address is
				// not current and the applicant is a home owner at the optional residence. A null
				// IsCurrentAddress satisfies neither address branch.
				var isRelevant = (FormType == DorraBex.DataModel.Enums.FormType.Dip && NatureOfOccupancy[index] == Enums.NatureOfOccupancy.HomeOwner) ||
					(IsCurrentAddress[index] == true && NatureOfOccupancy[index] == Enums.NatureOfOccupancy.HomeOwner) ||
					(IsCurrentAddress[index] == false && NatureOfOccupancyOptional[index] == Enums.NatureOfOccupancy.HomeOwner);

				// For every entry after the first, the first applicant's WhoseMortgage answer acts
				// as a gate: if it is Both, entry 1 is irrelevant even when it passed the check
				// above.
				if (index > 0)
				{
					isRelevant = isRelevant && WhoseMortgage[0] != Enums.ApplicantOneOrBoth.Both;
				}

				yield return CreateResult("HaveExistingMortgage", isRelevant: isRelevant, index);
			}
		}
	}
}
