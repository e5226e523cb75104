/*
 * For each existing mortgage index, decides whether to ask about letting the property and, when
 * letting is answered no, about its occupiers.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.RelevanceRules
{
	public class ResidenceExistingMortgageLettingRelevanceRule : DorraBex.Framework.Relevance.Rules.RelevanceRule<NewLoanDataModel> 
   {
		public bool? IsCustomBuild;
		public MortgageOptions?[] MortgagePlans;
		public bool?[] Letting;


		protected override void AddInputs() 
	    { 
		    base.AddInput("IsCustomBuild", m => m.IsCustomBuild);
			base.AddInput("MortgagePlans", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.MortgagePlans);
			base.AddInput("Letting", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.Letting);
	    } 

	   protected override void AddOutputs() 
	    { 
		   base.AddOutput("Letting", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.Letting);
		    base.AddOutput("OccupierDetails", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.OccupierDetails);
	    } 

	    public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance() 
	    { 
		    // Letting must hold at least as many entries as MortgagePlans, which sets the loop
		    // length.
		    for (int i = 0; i < MortgagePlans.Length; i++)
		    {
				// A null IsCustomBuild counts like false here, so only an explicit true blocks the
				// question. OccupierDetails needs an explicit false for Letting, not null.
				yield return CreateResult("Letting", IsCustomBuild != true && MortgagePlans[i] == MortgageOptions.NotToBeRepaid, i);
				yield return CreateResult("OccupierDetails", Letting[i] == false, i);
		    }
	    }
	}
}
