/*
 * A relevance rule over model type T that reports one output, the property chosen by the
 * constructor's expression, as never relevant. It registers no inputs, so its result never depends
 * on any model state.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.Model;

namespace DorraBex.DataModel.RelevanceRules
{
    internal class AlwaysIrrelevantRule<T, T1> : RelevanceRule<T> where T : ModelBase
    {
        private readonly Expression<System.Func<T, T1>> _outputExpr;

        public AlwaysIrrelevantRule(Expression<System.Func<T, T1>> outputExpr)
        {
            _outputExpr = outputExpr;
        }

        protected override void AddInputs()
        {
        }

        protected override void AddOutputs()
        {
            AddOutput("Output", _outputExpr);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            return new[] { CreateResult("Output", false) };
        }
    }
}
