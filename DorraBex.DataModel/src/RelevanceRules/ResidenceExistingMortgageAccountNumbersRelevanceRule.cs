/*
 * Marks, for each existing current-residence mortgage by index, whether the DorraBex account
 * number and application number fields apply, based on the lender at that index and on the form
 * and illustration types. The input names match the public fields below, and the loop length is
 * taken from Lender.
 */
using System.Collections.Generic; 
using DorraBex.DataModel.Enums; 
  
namespace DorraBex.DataModel.RelevanceRules 
{ 
   public class ResidenceExistingMortgageAccountNumbersRelevanceRule : DorraBex.Framework.Relevance.Rules.RelevanceRule<NewLoanDataModel> 
   {
   		public IllustrationType? IllustrationType;
   		public FormType? FormType;
   		public MortgageLenders?[] Lender;
   		
	    protected override void AddInputs() 
	    { 
		 		base.AddInput("IllustrationType", m => m.Metadata.IllustrationType);
		 		base.AddInput("FormType", m => m.Metadata.FormType);
		 		base.AddInput("Lender", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.Lender);
	    } 

	    protected override void AddOutputs() 
	    { 
		 		base.AddOutput("DorraBexAccountNumber", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.DorraBexAccountNumber);
		 		base.AddOutput("DorraBexApplicationNumber", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.DorraBexApplicationNumber);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance() 
	    { 
		 		// Each index yields two results in a fixed order. Example: with the DorraBex
		 		// lender, a Faf form and BuyToLet, both results are true. With Dip and
		 		// Residential, both are false.
		 		for (int i = 0; i < Lender.Length; i++)
		 		{
		 			bool isRelevant = Lender[i] == MortgageLenders.DorraBex && !(FormType == DorraBex.DataModel.Enums.FormType.Dip && IllustrationType == Enums.IllustrationType.Residential);

		 			var isApplicationNumberRelevant = Lender[i] == Enums.MortgageLenders.DorraBex && IllustrationType == Enums.IllustrationType.BuyToLet;

                    yield return CreateResult("DorraBexAccountNumber", isRelevant, i);
                    yield return CreateResult("DorraBexApplicationNumber", isApplicationNumberRelevant, i);
		 		}
	    } 
	 }
} 
