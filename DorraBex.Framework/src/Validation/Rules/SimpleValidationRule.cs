/*
 * Base for rules that check one selected value. The selector is registered as both input and
 * output under the name ValueHolder. The sealed Validate wraps the subclass's single check into
 * one result, so subclasses supply only Validate(T1) and ErrorMessage.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules
{
    /// <typeparam name="T">The model type.</typeparam>
    /// <typeparam name="T1">The type of the validated value.</typeparam>
    // ReSharper disable once InconsistentNaming
    public abstract class SimpleValidationRule<T, T1> : ValidationRule<T> where T : ModelBase
    {
        private readonly Expression<Func<T, T1>> _selectorExpr;

        /// <summary>
        /// Validate reads this field, so it must hold the selected value before Validate runs.
        /// </summary>
        public T1 ValueHolder;

        protected abstract bool Validate(T1 value);

        protected SimpleValidationRule(Expression<Func<T, T1>> selectorExpr)
        {
            _selectorExpr = selectorExpr;
        }

        protected sealed override void AddInputs()
        {
            AddInput(nameof(ValueHolder), _selectorExpr);
        }

        protected sealed override void AddOutputs()
        {
            AddOutput(nameof(ValueHolder), _selectorExpr);
        }

        public sealed override System.Collections.Generic.IEnumerable<ValidationResult> Validate()
        {
            // Exactly one result is returned, and CreateResult drops the message when the value is
            // valid.
            return new ValidationResult[] { CreateResult(nameof(ValueHolder), Validate(ValueHolder), ErrorMessage) };
        }
    }
}
