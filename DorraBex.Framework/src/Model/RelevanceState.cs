using System.Linq;
using DorraBex.Framework.Relevance;
using DorraBex.Shared.Utilities;

namespace DorraBex.Framework.Model
{
    internal class RelevanceState : RuleResultState<RelevanceResult>
    {
        protected override bool HasChanged(RelevanceResult result, RelevanceResult existingResult)
        {
            return result.IsRelevant != existingResult.IsRelevant;
        }

        /// <summary>
        /// Determines whether the constituent parts of the property are relevant.
        /// </summary>
        public bool IsRelevant(string propertyName)
        {
            if (State.ContainsKey(propertyName))
            {
                // Every result bound to the name must agree; a single irrelevant result makes it
                // irrelevant. An empty list counts as relevant.
                return State[propertyName].IsEmpty() || State[propertyName].All(r => r.IsRelevant);
            }

            // Relevance defaults to relevant unless otherwise stated.
            return true;
        }
    }
}
