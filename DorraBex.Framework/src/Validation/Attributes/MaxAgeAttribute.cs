/*
 * Turns a maximum age and an optional error message into a max-age validation rule for the given
 * model type. The rule constructor is located by reflection from the lambda's runtime type, an int
 * and a string.
 */
using System;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Validation requiring that an age does not exceed a maximum
    /// </summary>
    public class MaxAgeAttribute : ValidationAttribute
    {
        readonly int _maxAge;
        readonly string _errorMessage;

        /// <summary>
        /// Initialises a maximum age validation attribute
        /// </summary>
        public MaxAgeAttribute(int maxAge, string errorMessage = null)
        {
            _maxAge = maxAge;
            _errorMessage = errorMessage;
        }

        internal override IValidationRule CreateRuleFor(Type modelType, System.Reflection.PropertyInfo property, System.Linq.Expressions.LambdaExpression inputLambda)
        {
            var ruleType = typeof(MaxAgeValidationRule<>).MakeGenericType(modelType);
            // The string parameter is always requested, so a null message is passed on to the rule
            // rather than choosing another constructor.
            var ruleConstructor = ruleType.GetConstructor(new[] { inputLambda.GetType(), typeof(int), typeof(string) });

            if (ruleConstructor == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            // Arguments follow the parameter order requested above: lambda, age, message.
            return ruleConstructor.Invoke(new object[] { inputLambda, _maxAge, _errorMessage}) as IValidationRule;
        }
    }
}
