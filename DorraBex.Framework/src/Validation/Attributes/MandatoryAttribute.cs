/*
 * Turns a mandatory marker into a validation rule generic over both the model type and the
 * property's own type, locating the rule constructor by reflection. The optional error message
 * decides which constructor is used.
 */
using System;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Validation requiring that a value be provided for a property
    /// </summary>
    public class MandatoryAttribute : ValidationAttribute
    {
        private readonly string _errorMessage;

        /// <summary>
        /// Initialises a mandatory field validation attribute
        /// </summary>
        public MandatoryAttribute(string errorMessage = null)
        {
            _errorMessage = errorMessage;
        }

        internal override IValidationRule CreateRuleFor(Type modelType, System.Reflection.PropertyInfo propertyInfo, System.Linq.Expressions.LambdaExpression inputLambda)
        {
            var ruleType = typeof (MandatoryValidationRule<,>).MakeGenericType(modelType, propertyInfo.PropertyType);
            // A null, empty or whitespace-only message such as "  " counts as absent and selects
            // the lambda-only constructor. Any other message selects the constructor that also
            // takes a string.
            var ruleConstructor = ruleType.GetConstructor(string.IsNullOrWhiteSpace(_errorMessage) ? new[] { inputLambda.GetType() } : new[] { inputLambda.GetType(), typeof (string) });

            if (ruleConstructor == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            // The same blank test is repeated here so the argument array matches the constructor
            // chosen above. Passing a different argument count would make Invoke throw.
            return string.IsNullOrWhiteSpace(_errorMessage)
                       ? ruleConstructor.Invoke(new object[] {inputLambda}) as IValidationRule
                       : ruleConstructor.Invoke(new object[] {inputLambda, _errorMessage}) as IValidationRule;
        }
    }
}
