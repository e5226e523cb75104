/*
 * Validation rule that passes a nullable int within year bounds given in whole years; null passes.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    internal class YearRangeValidationRule<T> : SimpleValidationRule<T, int?> where T : ModelBase
    {
        private readonly int _minValue;
        private readonly int _maxValue;

        public YearRangeValidationRule(Expression<Func<T, int?>> selectorExpr, int minValue, int maxValue) : base(selectorExpr)
        {
            Name = "Year Range Rule";
            // Bounds are stored multiplied by 12, so the value is compared in months. Bounds of 1
            // to 5 accept 12 to 60.
            _minValue = minValue * 12;
            _maxValue = maxValue * 12;
        }

        protected override bool Validate(int? value)
        {
            if (value == null)
                return true;

            return (_minValue <= value.Value) && (value.Value <= _maxValue);
        }

        public override string? ErrorMessage
        {
            get
            {
                // Messages divide back by 12 to name years, and are empty when the value is null
                // or in range.
                if (ValueHolder is not null && ValueHolder.Value < _minValue)
                    return string.Format("Value must be greater than or equal to {0} years", _minValue / 12);
                if (ValueHolder is not null && ValueHolder.Value > _maxValue)
                    return string.Format("Value must be less than or equal to {0} years", _maxValue / 12);

                return string.Empty;
            }
        }
    }
}
