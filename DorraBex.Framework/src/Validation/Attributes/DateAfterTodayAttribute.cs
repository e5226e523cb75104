/*
 * Attribute that builds a DateAfterValidationRule whose cutoff is today, and passes its own error
 * message to the rule.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    public class DateAfterTodayAttribute : ValidationAttribute
    {
        private readonly string? _errorMessage;

        public DateAfterTodayAttribute(string errorMessage = "The date must be after today")
        {
            _errorMessage = errorMessage;
        }

        internal override IValidationRule CreateRuleFor(Type modelType, PropertyInfo propertyInfo, LambdaExpression inputLambda)
        {
            var ctr = typeof(DateAfterValidationRule<>)
                .MakeGenericType(modelType)
                .GetConstructor(new[] { inputLambda.GetType(), typeof(DateTime), typeof(string) });
            if (ctr is null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            // DateTime.Today is read when the rule is created, not when it validates. A rule kept
            // past midnight still compares against the earlier day.
            return (IValidationRule)ctr.Invoke(new object[] { inputLambda, DateTime.Today, _errorMessage! });
        }
    }
}
