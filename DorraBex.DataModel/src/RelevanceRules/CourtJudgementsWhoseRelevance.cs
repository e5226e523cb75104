/*
 * Makes the Whose field of court judgement entries relevant only for joint applications, using the
 * IsJoint flag read from the model metadata.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class CourtJudgementsWhoseRelevance : RelevanceRule<NewLoanDataModel>
    {
        public bool? IsJoint;

        protected override void AddInputs()
        {
            AddInput(nameof(IsJoint), model => model.Metadata.IsJoint);
        }

        protected override void AddOutputs()
        {
            AddOutput("Whose", model => model.FinancialHistory.CourtJudgements.Judgements.AnyInstance.Whose);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null IsJoint counts as not joint, so Whose stays not relevant until the flag is
            // set true.
            var isJoint = IsJoint.HasValue && IsJoint.Value;
            
            return new[] { CreateResult("Whose", isJoint) };
        }
    }
}
