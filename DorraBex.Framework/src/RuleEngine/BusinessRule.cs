/*
 * Wraps a model-bound action in the rule pipeline: the model given at construction is passed to
 * ExecuteRule when Execute runs, and Execute always returns an empty result list, so subclasses
 * act on the model directly.
 */
using System.Collections.Generic;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.Framework.RuleEngine
{
    public abstract class BusinessRule<T> : GenericRule<T>, IBusinessRule, IRelevanceRule
        where T : ModelBase
    {
        private readonly T _model;

        public abstract void ExecuteRule(T model);

        protected BusinessRule(T model)
        {
            _model = model;
        }

        protected override void AddOutputs()
        {

        }

        internal override IEnumerable<RuleResult> Execute()
        {
            ExecuteRule(_model);
            return new List<RuleResult>();
        }
    }
}
