/*
 * Makes the Details field of one source of funding relevant only when its type of funding is
 * Other; a null type leaves it not relevant.
 */
using System.Collections.Generic; 
using DorraBex.DataModel.Enums; 
  
namespace DorraBex.DataModel.RelevanceRules 
{ 
   public class SourceOfFundingDetailRelevanceRule : DorraBex.Framework.Relevance.Rules.RelevanceRule<SourceOfFunding> 
   {
   		public TypeOfFunding? TypeOfFunding;

	    protected override void AddInputs() 
	    { 
		 		base.AddInput("TypeOfFunding", m => m.TypeOfFunding);
	    } 

	    protected override void AddOutputs() 
	    { 
		 		base.AddOutput("Details", m => m.Details);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance() 
	    { 
		    yield return CreateResult("Details", TypeOfFunding == DorraBex.DataModel.Enums.TypeOfFunding.Other);
	    } 
	 }
} 
