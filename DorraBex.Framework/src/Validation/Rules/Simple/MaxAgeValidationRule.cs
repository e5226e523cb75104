/*
 * Validation rule that fails a date once the given number of years has passed since it, and always
 * shows the supplied message; null passes.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    public class MaxAgeValidationRule<T> : SimpleValidationRule<T, DateTime?> where T : ModelBase
    {
        private readonly int _maxAgeInYears;
        private readonly string _errorMessage;

        public MaxAgeValidationRule(Expression<Func<T, DateTime?>> selectorExpr, int maxAgeInYears, string errorMessage) : base(selectorExpr)
        {
            Name = "Max Age Rule";
            _maxAgeInYears = maxAgeInYears;
            _errorMessage = errorMessage;
        }

        protected override bool Validate(DateTime? value)
        {
            if (value is null)
                return true;

            // The date is valid only while the date plus the allowed years is after today. A date
            // exactly 18 years ago, with 18 allowed, lands on today and fails.
            return value.Value.AddYears(_maxAgeInYears) > DateTime.Today;
        }

        public override string? ErrorMessage => _errorMessage;
    }
}
