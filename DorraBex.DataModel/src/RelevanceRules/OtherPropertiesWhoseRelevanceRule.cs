/*
 * Makes the owner ("Whose") of each other property relevant only when the loan metadata marks the
 * application as joint. A null or false IsJoint gives false.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertiesWhoseRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public bool? IsJoint;

        protected override void AddInputs()
        {
            AddInput(nameof(IsJoint), model => model.Metadata.IsJoint);
        }

        protected override void AddOutputs()
        {
            // nameof yields only the last identifier, so this output is named "Whose" and must
            // match the name used in CreateResult.
            AddOutput(nameof(OtherProperty.Whose), model => model.FinancialHistory.OtherProperties.Properties.AnyInstance.Whose);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var isRelevant = IsJoint.HasValue && IsJoint.Value;

            return new []
            {
                CreateResult(nameof(OtherProperty.Whose), isRelevant)
            };
        }
    }
}
