/*
 * Decides which applicants' current-residence mortgage editors are shown. The first applicant's
 * editor is always relevant, and later entries depend on whether the first applicant's
 * WhoseMortgage answer is Both.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ResidenceExistingMortgageJointRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public ApplicantOneOrBoth?[] WhoseMortgage;

        protected override void AddInputs()
        {
            AddInput(nameof(WhoseMortgage), m => m.Applicants.AnyInstance.CurrentResidenceMortgage.WhoseMortgage);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(Mortgage), m => m.Applicants.AnyInstance.CurrentResidenceMortgage);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Mortgage editor for applicant one always exist
            yield return CreateResult(nameof(Mortgage), true, 0);

            for (var i = 1; i < WhoseMortgage.Length; i++)
            {
                // When the first applicant reports a mortgage held by both applicants, a separate
                // editor is not relevant. A null answer counts as not Both, so the editor is
                // shown.
                yield return CreateResult(nameof(Mortgage), WhoseMortgage[0] != ApplicantOneOrBoth.Both, 1);
            }
        }
    }
}
