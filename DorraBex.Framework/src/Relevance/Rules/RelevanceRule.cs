/*
 * Base class for relevance rules over one model type: subclasses compute relevance results, and
 * the engine-facing Execute passes them on as plain rule results. CreateResult stamps each result
 * with this rule's Name and BindingId, so subclasses supply only the dependency key, the flag and
 * an optional index.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.Model;
using DorraBex.Framework.RuleEngine;

namespace DorraBex.Framework.Relevance.Rules
{
    public abstract class RelevanceRule<T>: GenericRule<T>, IRelevanceRule where T: ModelBase
    {
        public abstract IEnumerable<RelevanceResult> DetermineRelevance();

        /// <summary>
        /// Calls the DetermineRelevance method
        /// </summary>
        /// <returns>IEnumerable of RuleResults</returns>
        internal override IEnumerable<RuleResult> Execute()
        {
            // The upcast cannot fail because every element is a RelevanceResult; enumeration is
            // deferred to the caller.
            return DetermineRelevance().Cast<RuleResult>();
        }

        protected RelevanceResult CreateResult(
            string dependencyKey,
            bool isRelevant,
            int? index = null)
        {
            return new RelevanceResult(
                Name,
                BindingId,
                dependencyKey,
                isRelevant,
                index);
        }
    }
}
