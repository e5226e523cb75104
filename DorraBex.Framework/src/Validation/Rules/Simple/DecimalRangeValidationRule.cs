/*
 * Validation rule that passes a nullable decimal lying within an inclusive minimum and maximum,
 * with a message naming the bound that was crossed; null passes.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    internal class DecimalRangeValidationRule<T> : SimpleValidationRule<T, decimal?> where T : ModelBase
    {
        private readonly decimal _minValue;
        private readonly decimal _maxValue;

        public DecimalRangeValidationRule(Expression<Func<T, decimal?>> selectorExpr, decimal minValue, decimal maxValue) : base(selectorExpr)
        {
            Name = "Decimal Range Rule";
            _minValue = minValue;
            _maxValue = maxValue;
        }

        protected override bool Validate(decimal? value)
        {
            if (value is null)
                return true;

            // Both bounds are inclusive. With 1 to 10, both 1 and 10 pass.
            return (_minValue <= value.Value) && (value.Value <= _maxValue);
        }

        public override string ErrorMessage
        {
            get
            {
                // The message reads the current ValueHolder, so it is empty when the value is null
                // or in range. With 1 to 10, a value of 0 names 1 and a value of 11 names 10.
                if (ValueHolder is not null && ValueHolder.Value < _minValue)
                    return string.Format("Value must be greater than or equal to {0}", _minValue);
                if (ValueHolder is not null && ValueHolder.Value > _maxValue)
                    return string.Format("Value must be less than or equal to {0}", _maxValue);

                return string.Empty;
            }
        }
    }
}
