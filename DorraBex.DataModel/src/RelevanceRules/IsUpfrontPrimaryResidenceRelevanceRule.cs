/*
 * Shows the IsUpfrontPrimaryResidence question when either the shared-ownership flag or the
 * custom-build flag is true, and yields a single unindexed result.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class IsUpfrontPrimaryResidenceRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public bool? IsSharedOwnership;
        public bool? IsCustomBuild;

        protected override void AddInputs()
        {
            AddInput(nameof(IsSharedOwnership), m => m.IsSharedOwnership);
            AddInput(nameof(IsCustomBuild), m => m.IsCustomBuild);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(NewLoanDataModel.IsUpfrontPrimaryResidence), m => m.IsUpfrontPrimaryResidence);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Null flags count as false, so the question is hidden while both are unanswered. For
            // example, null for shared ownership and true for custom build gives true.
            var shouldShow = IsSharedOwnership == true || IsCustomBuild == true;
            yield return CreateResult(nameof(NewLoanDataModel.IsUpfrontPrimaryResidence), shouldShow);
        }
    }
}
