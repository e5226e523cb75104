/*
 * Validation rule that passes a nullable decimal when its Precision() count lies between a minimum
 * and a maximum; null passes.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;
using DorraBex.Utilities.NumberUtils;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    // ReSharper disable once InconsistentNaming
    internal class DecimalPrecisionRangeValidationRule<T> : SimpleValidationRule<T, decimal?> where T : ModelBase
    {
        private readonly int _minPrecision;
        private readonly int _maxPrecision;

        public DecimalPrecisionRangeValidationRule(Expression<Func<T, decimal?>> selectorExpr, short minPrecision, short maxPrecision) : base(selectorExpr)
        {
            Name = "Decimal Precision Range Rule";
            _minPrecision = minPrecision;
            _maxPrecision = maxPrecision;
        }

        protected override bool Validate(decimal? value)
        {
            if (value is null)
                return true;

            int precision = value.Precision();

            // Both ends are inclusive. With bounds 0 and 2, a precision of 2 passes and 3 fails.
            return precision >= _minPrecision && precision <= _maxPrecision;
        }

        /// <summary>
        /// The message names only the maximum, so a value below the minimum still gets the "no more
        /// than" text.
        /// </summary>
        public override string ErrorMessage => "Please enter the amount with no more than " + _maxPrecision + " decimal places";
    }
}
