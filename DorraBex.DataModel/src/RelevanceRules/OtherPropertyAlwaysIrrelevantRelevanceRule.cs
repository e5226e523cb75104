/*
 * Registers the other-property LoanType as an output with no inputs and always reports it as
 * irrelevant. The result does not depend on any model value.
 */
using System.Collections;
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertyAlwaysIrrelevantRelevanceRule : RelevanceRule<OtherProperty>
    {
        protected override void AddInputs()
        {
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(OtherProperty.LoanType), otherProperty => otherProperty.LoanType);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var isRelevant = false;

            return new []
            {
                CreateResult(nameof(OtherProperty.LoanType), isRelevant)
            };
        }
    }
}
