/*
 * Rule over a string property that always validates and has no error message, so attributes that
 * only modify input still produce a rule.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    internal class DummyValidationRule<T> : SimpleValidationRule<T, string> where T : ModelBase
    {
        public DummyValidationRule(Expression<Func<T, string>> selectorExpr) : base(selectorExpr) { }

        protected override bool Validate(string value) => true;

        public override string ErrorMessage => string.Empty;
    }
}
