/*
 * Makes an applicant's CurrentResidenceMortgage section relevant only when that applicant answered
 * yes to HaveExistingMortgage, and yields one unindexed result per Applicant.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ResidenceExistingMortgageRelevanceRule : RelevanceRule<Applicant>
    {
        public bool? HaveExistingMortgage;

        protected override void AddInputs()
        {
            AddInput(nameof(HaveExistingMortgage), m => m.HaveExistingMortgage);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(Applicant.CurrentResidenceMortgage), m => m.CurrentResidenceMortgage);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Null and false both hide the section, and only an explicit true shows it.
            yield return CreateResult(nameof(Applicant.CurrentResidenceMortgage), HaveExistingMortgage == true);
        }
    }
}
