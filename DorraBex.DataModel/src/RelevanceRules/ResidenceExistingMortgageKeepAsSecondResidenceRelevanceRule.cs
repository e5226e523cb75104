/*
 * Decides, per existing mortgage index, whether to ask if the home is kept as a second residence
 * and whether to ask its market rent. The form type is fixed at construction and picks which
 * answer drives the first decision. The other values arrive in the public fields named like the
 * registered inputs.
 */
using System; 
using System.Collections.Generic; 
using DorraBex.DataModel.Enums;
  
namespace DorraBex.DataModel.RelevanceRules 
{ 
   public class ResidenceExistingMortgageKeepAsSecondResidenceRelevanceRule : DorraBex.Framework.Relevance.Rules.RelevanceRule<NewLoanDataModel> 
   {
	   private readonly FormType _formType;

	   public bool? IsCustomBuild;
	   public bool?[] WillRepayPriorToLoanStart;
		public MortgageOptions?[] MortgagePlans;
		public bool?[] KeepAsSecondResidence;

        /// <summary>
        /// A null form type is rejected at once, so DetermineRelevance can compare _formType
        /// without a null case.
        /// </summary>
        public ResidenceExistingMortgageKeepAsSecondResidenceRelevanceRule(FormType? formType)
        {
            if (formType == null)
            {
                throw new ArgumentNullException("formType");
            }
            _formType = formType.Value;
        }

	   protected override void AddInputs() 
	    { 
		    base.AddInput("IsCustomBuild", m => m.IsCustomBuild);
			base.AddInput("WillRepayPriorToLoanStart", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.WillRepayPriorToLoanStart);
			base.AddInput("MortgagePlans", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.MortgagePlans);
			base.AddInput("KeepAsSecondResidence", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.KeepAsSecondResidence);
	    } 

	    protected override void AddOutputs()
	    {
		    base.AddOutput("KeepAsSecondResidence", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.KeepAsSecondResidence);
		    base.AddOutput("MarketValueRent", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.MarketValueRent);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance() 
	    {
		    // The loop length comes from WillRepayPriorToLoanStart, so MortgagePlans and
		    // KeepAsSecondResidence must hold at least as many entries.
		    for (int i = 0; i < WillRepayPriorToLoanStart.Length; i++)
		    {
			    bool isRelevantToInitialRepayment = _formType == FormType.Faf
				    ? MortgagePlans[i] == MortgageOptions.NotToBeRepaid
				    : WillRepayPriorToLoanStart[i] == false;

			    yield return CreateResult("KeepAsSecondResidence", IsCustomBuild == true && isRelevantToInitialRepayment, i);
			    // Only an explicit false counts; a null KeepAsSecondResidence leaves
			    // MarketValueRent not relevant.
			    yield return CreateResult("MarketValueRent", KeepAsSecondResidence[i] == false, i);
		    }
	    }
	}
} 
