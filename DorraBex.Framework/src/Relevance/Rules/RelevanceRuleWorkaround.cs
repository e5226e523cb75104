/*
 * Adapts relevance rules that write state directly instead of returning results: the model given
 * at construction is passed to SetRelevance, and SetResult updates one property's relevance state
 * on any model.
 */
using System.Collections.Generic;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Relevance.Rules
{
    public abstract class RelevanceRuleWorkaround<T>: RelevanceRule<T>
        where T: ModelBase
    {
        readonly T _model;

        protected RelevanceRuleWorkaround(T model)
        {
            _model = model;
        }

        public sealed override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            SetRelevance(_model);
            // Always empty, so the engine receives no results; relevance changes here only through
            // SetResult.
            return new List<RelevanceResult>();
        }

        public abstract void SetRelevance(T model);

        protected void SetResult(ModelBase model, string propertyName, bool isRelevant)
        {
            // The property name doubles as the dependency key, and no index is set.
            model.RelevanceState.Update(
                propertyName,
                new RelevanceResult(Name, BindingId, propertyName, isRelevant));
        }
    }
}
