/*
 * Validation rule that passes a nullable decimal only when its Precision() count equals the
 * configured count; null passes.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;
using DorraBex.Utilities.NumberUtils;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    // ReSharper disable once InconsistentNaming
    internal class DecimalPrecisionValidationRule<T> : SimpleValidationRule<T, decimal?> where T : ModelBase
    {
        private readonly int _precision;

        public DecimalPrecisionValidationRule(Expression<Func<T, decimal?>> selectorExpr, short precision) : base(selectorExpr)
        {
            Name = "Decimal Precision Rule";
            _precision = precision;
        }

        protected override bool Validate(decimal? value)
        {
            if (value is null)
                return true;

            int precision = value.Precision();

            // An exact match is needed. With a precision of 2, counts of 1 and 3 both fail.
            return precision == _precision;
        }

        public override string ErrorMessage => "Please enter the amount to " + _precision + " decimal places";
    }
}
