/*
 * Validation rule that passes a string whose length lies within an inclusive minimum and maximum;
 * null passes. The bounds are checked when the rule is built, and the message depends on how the
 * current value misses them.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    // ReSharper disable once InconsistentNaming
    internal class StringLengthValidationRule<T> : SimpleValidationRule<T, string> where T : ModelBase
    {
        private readonly int _minLength;
        private readonly int _maxLength;

        public StringLengthValidationRule(Expression<Func<T, string?>> selectorExpr, int minLength, int maxLength) : base(selectorExpr)
        {
            // Arguments are checked before anything is stored, so a rule with negative or crossed
            // bounds is never built. For example, min 5 with max 3 throws.
            if (maxLength < 0)
                throw new ArgumentException(string.Format("MaxLength {0} is less than 0, valid data is impossible.", maxLength));
            if (minLength < 0)
                throw new ArgumentException(string.Format("MinLength {0} is less than 0.", minLength));
            if (maxLength < minLength)
                throw new ArgumentException(string.Format("MaxLength {0} is less than MinLength {1}, valid data is impossible.", maxLength, minLength));

            Name = "String Length Rule";
            _minLength = minLength;
            _maxLength = maxLength;
        }

        protected override bool Validate(string? value)
        {
            // The empty string is checked like any other value and fails when the minimum is above
            // zero.
            if (value is null)
                return true;
            else
                return value.Length >= _minLength && value.Length <= _maxLength;
        }

        public override string? ErrorMessage
        {
            get
            {
                // Checks run in order. Equal bounds give the exact-length message, as with bounds
                // 5 and 5 and a 3-character value. Otherwise the too-short or too-long message
                // applies. A value that is in range or null gives an empty message.
                if (ValueHolder != null && _minLength == _maxLength && ValueHolder.Length != _minLength)
                    return string.Format("Value must be exactly {0} characters", _minLength);
                else if (ValueHolder != null && ValueHolder.Length < _minLength)
                    return string.Format("Value must be longer than {0} characters", _minLength);
                else if (ValueHolder != null && ValueHolder.Length > _maxLength)
                    return string.Format("Value must be shorter than {0} characters", _maxLength);
                else
                    return string.Empty;
            }
        }
    }
}
