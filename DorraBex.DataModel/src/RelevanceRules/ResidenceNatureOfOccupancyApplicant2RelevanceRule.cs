/*
 * Decides whether the nature of occupancy on the current and optional residence is asked for the
 * applicant at index 1, using the answers at index 0. Only index 0 of each input array is read,
 * and both results are written for index 1, so every array needs at least one entry.
 */
using System.Collections.Generic; 
using DorraBex.DataModel.Enums; 
  
namespace DorraBex.DataModel.RelevanceRules 
{ 
   public class ResidenceNatureOfOccupancyApplicant2RelevanceRule : DorraBex.Framework.Relevance.Rules.RelevanceRule<NewLoanDataModel> 
   {
   		public bool?[] IsSharedWithApplicant2;
		public bool?[] IsSharedWithApplicant2Optional;
		public NatureOfOccupancy?[] NatureOfOccupancy;
		public NatureOfOccupancy?[] NatureOfOccupancyOptional;

		protected override void AddInputs() 
	    { 
		    base.AddInput("IsSharedWithApplicant2", m => m.Applicants.AnyInstance.Residence.IsSharedWithApplicant2);
		    base.AddInput("IsSharedWithApplicant2Optional", m => m.Applicants.AnyInstance.ResidenceOptional.IsSharedWithApplicant2);

		    base.AddInput("NatureOfOccupancy", m => m.Applicants.AnyInstance.Residence.NatureOfOccupancy);
		    base.AddInput("NatureOfOccupancyOptional", m => m.Applicants.AnyInstance.ResidenceOptional.NatureOfOccupancy);
	    } 

	    protected override void AddOutputs()
	    {
		    base.AddOutput("NatureOfOccupancy", m => m.Applicants.AnyInstance.Residence.NatureOfOccupancy);
		    base.AddOutput("NatureOfOccupancyOptional", m => m.Applicants.AnyInstance.ResidenceOptional.NatureOfOccupancy);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance()
	    { 
		    // && binds tighter than ||, so this is true if either residence has a known occupancy
		    // other than HomeOwner, or if either residence is explicitly not shared. Example:
		    // HomeOwner everywhere with shared true gives false; all nulls also give false.
		    bool isRelevant = (NatureOfOccupancy[0] != null && NatureOfOccupancy[0] != Enums.NatureOfOccupancy.HomeOwner ||
		                      NatureOfOccupancyOptional[0] != null && NatureOfOccupancyOptional[0] != Enums.NatureOfOccupancy.HomeOwner
		                      || IsSharedWithApplicant2[0] == false || IsSharedWithApplicant2Optional[0] == false);

		    yield return CreateResult("NatureOfOccupancy", isRelevant, 1);
		    yield return CreateResult("NatureOfOccupancyOptional", isRelevant, 1);
	    }
	}
}
