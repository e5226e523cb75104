/*
 * Sets NoCommunications relevance directly on the applicant items instead of returning results.
 * The first applicant's field is always relevant, and when there are two or more applicants the
 * second's is not.
 */
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class NoCommunicationsRelevanceRule : RelevanceRuleWorkaround<NewLoanDataModel>
    {
        public bool? IsJoint;

        public NoCommunicationsRelevanceRule(NewLoanDataModel model) : base(model)
        {
        }
        protected override void AddInputs()
        {
            AddInput(nameof(IsJoint), m => m.Metadata.IsJoint);
        }

        protected override void AddOutputs()
        {
            AddOutput("NoCommunications", model => model.Applicants.AnyInstance.NoCommunications);
        }

        public override void SetRelevance(NewLoanDataModel model)
        {
            // Index 0 is read without a count check, so at least one applicant must exist.
            SetResult(model.Applicants.AllItemsForLegacy[0], "NoCommunications", true);
            // Not relevant to joint (default)
            if (model.Applicants.Count > 1)
            {
                // Only index 1 is set here; a third or later applicant receives no result from
                // this rule.
                SetResult(model.Applicants.AllItemsForLegacy[1], "NoCommunications", false);
            }
        }
    }
}
