/*
 * Attribute that builds a DateBeforeValidationRule with no custom message. The property passes
 * only for dates before the same day one year back.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    public class DateOlderThanOneYearAttribute : ValidationAttribute
    {
        internal override IValidationRule CreateRuleFor(Type modelType, PropertyInfo propertyInfo, LambdaExpression inputLambda)
        {
            var ctr = typeof(DateBeforeValidationRule<>)
                .MakeGenericType(modelType)
                .GetConstructor(new[] { inputLambda.GetType(), typeof(DateTime) });
            if (ctr is null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            // If the rule is created on 15 March, the cutoff is 15 March of the previous year, and
            // that day itself fails.
            return (IValidationRule)ctr.Invoke(new object[] { inputLambda, DateTime.Today.AddYears(-1) });
        }
    }
}
