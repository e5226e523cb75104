/*
 * Validation rule that accepts a nullable date only when its calendar day falls strictly after a
 * fixed cutoff day; a missing date passes.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    public class DateAfterValidationRule<T> : SimpleValidationRule<T, DateTime?> where T : ModelBase
    {
        private readonly DateTime _mustBeAfter;

        private readonly string? _errorMessage;

        public DateAfterValidationRule(Expression<Func<T, DateTime?>> selectorExpr, DateTime mustBeAfter) : base(selectorExpr)
        {
            Name = "Date Must Be After Rule";
            // Time of day is dropped here and from the value in Validate, so only days are
            // compared.
            _mustBeAfter = mustBeAfter.Date;
        }

        public DateAfterValidationRule(Expression<Func<T, DateTime?>> selectorExpr, DateTime mustBeAfter, string errorMessage) : this(selectorExpr, mustBeAfter)
        {
            _errorMessage = errorMessage;
        }

        protected override bool Validate(DateTime? value)
        {
            if (value is null)
                return true;

            // The cutoff day itself fails. With a cutoff of 10 June, a value of 10 June at 15:00
            // gives CompareTo 0 and is invalid, while 11 June is valid.
            return _mustBeAfter.CompareTo(value.Value.Date) < 0;
        }

        public override string? ErrorMessage
        {
            get
            {
                // An empty or null custom message falls back to one naming the cutoff.
                if (!string.IsNullOrEmpty(_errorMessage))
                    return _errorMessage;
                else
                    return "Date must be after " + _mustBeAfter.ToShortDateString();
            }
        }
    }
}
