/*
 * Decides whether to ask whose mortgage each existing current-residence mortgage is, only for
 * joint applications.
 */
using System.Collections.Generic; 
using DorraBex.DataModel.Enums; 
  
namespace DorraBex.DataModel.RelevanceRules 
{ 
   public class ResidenceExistingMortgageWhoseRelevance : DorraBex.Framework.Relevance.Rules.RelevanceRule<NewLoanDataModel> 
   {
   		public bool? IsJoint;
   		public ApplicantOneOrBoth?[] WhoseMortgage;
   		
	    protected override void AddInputs() 
	    { 
		 		base.AddInput("IsJoint", m => m.Metadata.IsJoint);
		 		base.AddInput("WhoseMortgage", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.WhoseMortgage);
	    } 

	    protected override void AddOutputs() 
	    { 
		 		base.AddOutput("WhoseMortgage", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.WhoseMortgage);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance() 
	    { 
		 		// Exactly two results are produced, for indexes 0 and 1. Index 0 follows IsJoint,
		 		// with null treated as not joint, while index 1 is never relevant.
		 		yield return CreateResult("WhoseMortgage", IsJoint == true, 0);
		 		yield return CreateResult("WhoseMortgage", false, 1);
	    }
	 }
} 
