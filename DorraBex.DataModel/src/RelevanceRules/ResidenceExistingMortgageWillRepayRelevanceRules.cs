/*
 * Works on a single applicant rather than the whole loan model, deciding whether to ask if the
 * current-residence mortgage will be repaid before the loan starts and when it is repaid. The
 * illustration and form types are fixed at construction, while the residence and plan answers
 * arrive in the public fields named like the inputs.
 */
using System.Collections.Generic; 
using DorraBex.DataModel.Enums; 
  
namespace DorraBex.DataModel.RelevanceRules 
{ 
   public class ResidenceExistingMortgageWillRepayRelevanceRules : DorraBex.Framework.Relevance.Rules.RelevanceRule<Applicant> 
   {
		private readonly IllustrationType _illustrationType;
		private readonly FormType _formType;
   		public bool? IsCurrentAddress;
   		public NatureOfOccupancy? NatureOfOccupancy;
   		public NatureOfOccupancy? NatureOfOccupancyOptional;
   		public MortgageOptions? MortgagePlans;
	    
		public ResidenceExistingMortgageWillRepayRelevanceRules(IllustrationType illustrationType, FormType formType)
		{
			_illustrationType = illustrationType;
			_formType = formType;
		}

	
	    protected override void AddInputs() 
	    { 
		 		base.AddInput("IsCurrentAddress", m => m.Residence.IsCurrentAddress);
		 		base.AddInput("NatureOfOccupancy", m => m.Residence.NatureOfOccupancy);
		 		base.AddInput("NatureOfOccupancyOptional", m => m.ResidenceOptional.NatureOfOccupancy);
		 		base.AddInput("MortgagePlans", m => m.CurrentResidenceMortgage.MortgagePlans);
	    } 

	    protected override void AddOutputs() 
	    { 
		 		base.AddOutput("WillRepayPriorToLoanStart", m => m.CurrentResidenceMortgage.WillRepayPriorToLoanStart);
		 		base.AddOutput("RepaymentDate", m => m.CurrentResidenceMortgage.RepaymentDate);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance() 
	    { 
		    // The home-owner check reads the current residence when IsCurrentAddress is true and
		    // the optional residence when it is false; a null IsCurrentAddress fails both
		    // branches.
		    bool isFafBuyToLetHomeOwner = (_formType == FormType.Faf
		                                   && _illustrationType == IllustrationType.BuyToLet
		                                   && ((IsCurrentAddress == true && NatureOfOccupancy == Enums.NatureOfOccupancy.HomeOwner)
		                                       || (IsCurrentAddress == false
		                                           && NatureOfOccupancyOptional == Enums.NatureOfOccupancy.HomeOwner)));

		    bool isRelevantToInitialRepayment = isFafBuyToLetHomeOwner || _formType == FormType.Dip;

		    // Example: a Faf Residential case with MortgagePlans NotToBeRepaid gives
		    // WillRepayPriorToLoanStart false but RepaymentDate true. With AlreadyRepaid or no
		    // plan, both are false.
		    bool repaymentDateRelevant = isFafBuyToLetHomeOwner
		                                 || _formType == FormType.Dip
		                                 || (MortgagePlans != null && MortgagePlans != MortgageOptions.AlreadyRepaid);

		    // These results carry no index, unlike the per-mortgage rules on the loan model.
		    yield return CreateResult("WillRepayPriorToLoanStart", isRelevantToInitialRepayment);
		    yield return CreateResult("RepaymentDate", repaymentDateRelevant);
	    } 
	 }
} 
