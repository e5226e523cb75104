/*
 * Makes the list of other properties relevant only when HasOtherProperties is explicitly true.
 * Both null and false give false.
 */
using System.Collections.Generic;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertiesRelevanceRule : RelevanceRule<OtherProperties>
    {
        public bool? HasOtherProperties;

        protected override void AddInputs()
        {
            AddInput(nameof(HasOtherProperties), otherProperties => otherProperties.HasOtherProperties);
        }

        protected override void AddOutputs()
        {
            // The output is registered under the name "HasOtherProperties" but points at the
            // Properties list. The result below must use that same name to match.
            AddOutput(nameof(HasOtherProperties), otherProperties => otherProperties.Properties);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var isRelevant = HasOtherProperties.HasValue && HasOtherProperties.Value;

            return new []
            {
                CreateResult(nameof(HasOtherProperties), isRelevant)
            };
        }
    }
}
