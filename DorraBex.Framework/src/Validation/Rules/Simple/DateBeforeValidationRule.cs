/*
 * Validation rule that accepts a nullable date only when its calendar day falls strictly before a
 * fixed cutoff day; a missing date passes.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    // ReSharper disable once InconsistentNaming
    public class DateBeforeValidationRule<T> : SimpleValidationRule<T, DateTime?> where T : ModelBase
    {
        private readonly DateTime _mustBeBefore;

        private readonly string? _errorMessage;

        public DateBeforeValidationRule(Expression<Func<T, DateTime?>> selectorExpr, DateTime mustBeBefore) : base(selectorExpr)
        {
            Name = "Date Must Be Before Rule";
            // Time of day is dropped here and from the value in Validate, so only days are
            // compared.
            _mustBeBefore = mustBeBefore.Date;
        }

        public DateBeforeValidationRule(Expression<Func<T, DateTime?>> selectorExpr, DateTime mustBeBefore, string errorMessage) : this(selectorExpr, mustBeBefore)
        {
            _errorMessage = errorMessage;
        }

        protected override bool Validate(DateTime? value)
        {
            if (value is null)
                return true;

            // The cutoff day itself fails. With a cutoff of 10 June, a value of 10 June at 08:00
            // gives CompareTo 0 and is invalid, while 9 June is valid.
            return _mustBeBefore.CompareTo(value.Value.Date) > 0;
        }

        public override string? ErrorMessage
        {
            get
            {
                // An empty or null custom message falls back to one naming the cutoff.
                if (!string.IsNullOrEmpty(_errorMessage))
                    return _errorMessage;
                else
                    return "Date must be before " + _mustBeBefore.ToShortDateString();
            }
        }
    }
}
