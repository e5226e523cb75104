/*
 * Decides whether the "shared with applicant 2" question applies to an applicant's residence and
 * optional residence in a new loan. The inputs read the form type, the joint flag and each
 * applicant's nature of occupancy from both residence sections. The outputs cover the shared flag
 * in each section. Only applicant index 0 can get a relevant result; index 1 is always given
 * false.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
	public class ResidenceIsSharedWithApplicant2Relevance: RelevanceRule<NewLoanDataModel>
	{
		public FormType? FormType;
		
		public bool? IsJoint;
        /// <summary>
        /// Read by position, and only element 0 is used.
        /// </summary>
        public NatureOfOccupancy?[] NatureOfOccupancy;
        public NatureOfOccupancy?[] NatureOfOccupancyOptional;
		
		protected override void AddInputs()
		{	
			AddInput<FormType?>("FormType", m => m.Metadata.FormType);
			AddInput<bool?>("IsJoint", m => m.Metadata.IsJoint);
			AddInput<NatureOfOccupancy?>("NatureOfOccupancy", m => m.Applicants.AnyInstance.Residence.NatureOfOccupancy);
			AddInput<NatureOfOccupancy?>("NatureOfOccupancyOptional", m => m.Applicants.AnyInstance.ResidenceOptional.NatureOfOccupancy);
		}

		protected override void AddOutputs()
		{
			AddOutput<bool?>("IsSharedWithApplicant2", m => m.Applicants.AnyInstance.Residence.IsSharedWithApplicant2);
			AddOutput<bool?>("IsSharedWithApplicant2Optional", m => m.Applicants.AnyInstance.ResidenceOptional.IsSharedWithApplicant2);
		}
	
		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// For applicant 0's main residence, the question is relevant on a joint application
			// where that applicant is a home owner.
			yield return CreateResult("IsSharedWithApplicant2", IsJoint == true && NatureOfOccupancy[0] == DorraBex.DataModel.Enums.NatureOfOccupancy.HomeOwner, 0);
			// The optional residence also requires FormType Faf. A joint home owner on any other
			// form type therefore gets false here, but can still get true for the main residence.
			yield return CreateResult("IsSharedWithApplicant2Optional", FormType == DorraBex.DataModel.Enums.FormType.Faf && IsJoint == true && NatureOfOccupancyOptional[0] == DorraBex.DataModel.Enums.NatureOfOccupancy.HomeOwner, 0);
			
			// The applicant at index 1 never gets either question; both results are fixed at
			// false.
			yield return CreateResult("IsSharedWithApplicant2", false, 1);
			yield return CreateResult("IsSharedWithApplicant2Optional", false, 1);
		}
	}
}
