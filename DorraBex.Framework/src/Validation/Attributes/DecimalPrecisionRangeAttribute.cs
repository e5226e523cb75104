/*
 * Attribute that always builds a DecimalPrecisionRangeValidationRule for the model property from
 * the minimum and maximum decimal place counts it stores.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    public class DecimalPrecisionRangeAttribute : ValidationAttribute
    {
        public short MinPrecision { get; private set; }
        public short MaxPrecision { get; private set; }

        public DecimalPrecisionRangeAttribute(short minPrecision, short maxPrecision)
        {
            MinPrecision = minPrecision;
            MaxPrecision = maxPrecision;
        }

        internal override IValidationRule CreateRuleFor(Type modelType, PropertyInfo property, LambdaExpression inputLambda)
        {
            // The constructor looked up takes the lambda and two shorts, in the same order as the
            // arguments passed below. A selector that does not return decimal? finds none, and the
            // method throws.
            var ctr = typeof(DecimalPrecisionRangeValidationRule<>)
                .MakeGenericType(modelType)
                .GetConstructor(new[] { inputLambda.GetType(), typeof(short), typeof(short) });
            if (ctr is null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            return (IValidationRule)ctr.Invoke(new object[] { inputLambda, MinPrecision, MaxPrecision });
        }
    }
}
