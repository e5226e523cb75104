/*
 * Declares a decimal precision for a property and, only when asked, turns it into a
 * DecimalPrecisionValidationRule. The companion extension rounds a value to the precision declared
 * on a model property, reading Precision back by reflection. The attribute therefore serves both
 * validation and rounding.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;
using DorraBex.Utilities.NumberUtils;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Framework.Validation.Attributes
{
    public class DecimalPrecisionAttribute : ValidationAttribute
    {
        private readonly short _precision;
        private readonly bool _validationEnabled;

        public DecimalPrecisionAttribute(short precision, bool validationEnabled = false)
        {
            _precision = precision;
            _validationEnabled = validationEnabled;
        }

        public short Precision => _precision;

        internal override IValidationRule? CreateRuleFor(Type modelType, PropertyInfo property, LambdaExpression inputLambda)
        {
            // With validation disabled, no rule is produced; the attribute then only carries
            // Precision for RoundToPrecision.
            if (!_validationEnabled)
                return null;

            var ctr = typeof(DecimalPrecisionValidationRule<>)
                .MakeGenericType(modelType)
                .GetConstructor(new[] { inputLambda.GetType(), typeof(short) });
            if (ctr is null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            return (IValidationRule)ctr.Invoke(new object[] { inputLambda, _precision });
        }
    }

    public static class DecimalPrecisionExtensions
    {
        /// <summary>
        /// Multiplying by this one with 28 fractional zeros leaves the value unchanged but gives it
        /// the largest decimal scale. The Math.Round call can then set the scale to the precision.
        /// </summary>
        private static readonly decimal PreciseOne = 1.0000000000000000000000000000m;

        /// <summary>
        /// Wrapper around Math.Round to round the supplied value compatible with <cref type="DecimalPrecisionAttribute"/>.
        /// </summary>
        /// <param name="model"><cref type="ModelBase"/></param>
        /// <param name="selectorExpression">Selector of the model property to clamp the value to.</param>
        /// <param name="value">The value to round.</param>
        /// <returns>Rounded value.</returns>
        public static decimal? RoundToPrecision(this ModelBase model, Expression<Func<object?>> selectorExpression, decimal? value)
        {
            if (value is null)
                return null;

            var property = StringFrom.Expr(selectorExpression);

            var propertyInfo = model.GetType().GetProperty(property);

            // The property is found by the name taken from the selector, and inherited attributes
            // count. A property without the attribute makes the method throw.
            var dpa = (DecimalPrecisionAttribute?)propertyInfo.GetCustomAttributes(typeof(DecimalPrecisionAttribute), true).FirstOrDefault();
            if (dpa == null)
            {
                throw new NullReferenceException("Couldn't find DecimalPrecisionAttribute on " + propertyInfo.Name);
            }

            // https://learn.microsoft.com/en-us/dotnet/api/system.decimal.getbits?view=net-6.0#remarks
            if (value == 0)
            {
                // Zero is handled on its own: rounding this tiny literal gives zero with the
                // requested scale, such as 0.00 for precision 2.
                return Math.Round(0.0000000000000000000100000000m, dpa.Precision);
            }
            else
            {
                // With precision 2, 1.5 becomes 1.50, and 1.555 becomes 1.56 under Math.Round's
                // default to-even rounding.
                return Math.Round(value.Value * PreciseOne, dpa.Precision);
            }
        }
    }
}
