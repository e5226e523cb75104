/*
 * Per existing mortgage index, decides which details about a lender other than DorraBex are asked.
 * Together with the account-numbers rule, under a Dip form with a Residential illustration neither
 * the DorraBex nor the other lender's account number is relevant.
 */
using System.Collections.Generic; 
using DorraBex.DataModel.Enums; 
  
namespace DorraBex.DataModel.RelevanceRules 
{ 
   public class ResidenceExistingMortgageOtherLenderRelevanceRule : DorraBex.Framework.Relevance.Rules.RelevanceRule<NewLoanDataModel> 
   {
   		public IllustrationType? IllustrationType;
   		public FormType? FormType;
   		public MortgageLenders?[] Lender;
   		public bool?[] IsDorraBexMortgage;

	    protected override void AddInputs() 
	    { 
		 		base.AddInput("IllustrationType", m => m.Metadata.IllustrationType);
		 		base.AddInput("FormType", m => m.Metadata.FormType);
		 		base.AddInput("Lender", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.Lender);
	    } 

	    protected override void AddOutputs() 
	    { 
		 		base.AddOutput("PropertyValue", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.PropertyValue);
		 		base.AddOutput("MortgagePlans", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.MortgagePlans);
		 		base.AddOutput("LenderAccountNumber", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.LenderAccountNumber);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance() 
	    { 
		 		for (int i = 0; i < Lender.Length; i++)
		 		{
		 			// Any chosen lender, DorraBex included, makes the repayment plan relevant; an
		 			// empty lender makes all three results false.
		 			yield return CreateResult("MortgagePlans", Lender[i] != null, i);

		 			bool isRelevant = Lender[i] != null && Lender[i] != DorraBex.DataModel.Enums.MortgageLenders.DorraBex;

		 			yield return CreateResult("PropertyValue", isRelevant, i);

                    bool dorraBexAccountNumberRelevant = FormType == DorraBex.DataModel.Enums.FormType.Dip && IllustrationType == DorraBex.DataModel.Enums.IllustrationType.Residential;

                    // Example: another lender under Dip and Residential gives PropertyValue true
                    // but LenderAccountNumber false; under Faf both are true.
                    yield return CreateResult("LenderAccountNumber", !dorraBexAccountNumberRelevant && isRelevant, i);
		 		}
	    } 
	 }
} 
