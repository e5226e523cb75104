/*
 * Switches an applicant's residence questions on whether the address is current. A current address
 * asks for the nature of occupancy; a past one asks for the move-out date and the optional second
 * residence.
 */
using System.Collections.Generic; 
using DorraBex.DataModel.Enums; 
  
namespace DorraBex.DataModel.RelevanceRules 
{ 
   public class ResidenceIsCurrentAddressFieldsRelevanceRule : DorraBex.Framework.Relevance.Rules.RelevanceRule<Applicant> 
   {
   		public bool? IsCurrentAddress;
	   
	    protected override void AddInputs() 
	    { 
		 		base.AddInput("IsCurrentAddress", m => m.Residence.IsCurrentAddress);
	    } 

	    protected override void AddOutputs() 
	    { 
		 		base.AddOutput("NatureOfOccupancy", m => m.Residence.NatureOfOccupancy);
		 		base.AddOutput("DateMovedOut", m => m.Residence.DateMovedOut);
		 		base.AddOutput("ResidenceOptional", m => m.ResidenceOptional);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance() 
	    { 
		    // Only an explicit false marks a past address, so a null IsCurrentAddress behaves like
		    // true, and exactly one of the two groups is always relevant.
		    bool isSecondResidenceRelevant = IsCurrentAddress == false;
		    yield return CreateResult("NatureOfOccupancy", !isSecondResidenceRelevant);
		    yield return CreateResult("DateMovedOut", isSecondResidenceRelevant);
		    yield return CreateResult("ResidenceOptional", isSecondResidenceRelevant);
	    } 
	 }
} 
