/*
 * A rule result that also says whether its target property is relevant; the constructor is
 * internal, so only this assembly creates these results.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.Framework.Relevance
{
    public class RelevanceResult : RuleResult
    {
        internal RelevanceResult(
            string ruleName,
            string bindingId,
            string dependencyKey,
            bool isRelevant,
            int? index = null)
            : base(ruleName, bindingId, dependencyKey, index)
        {
            IsRelevant = isRelevant;
        }

        public bool IsRelevant { get; private set; }

        public override string ToString()
        {
            // Appends the flag to the base text, e.g. "RuleName = R, BindingId = B, IsRelevant =
            // True".
            return base.ToString() + ", IsRelevant = " + IsRelevant;
        }
    }
}
