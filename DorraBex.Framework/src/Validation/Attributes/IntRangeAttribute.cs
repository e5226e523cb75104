using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Validates that an int field lies within an expected validation range
    /// </summary>
    public class IntRangeAttribute : ValidationAttribute, IFilterAttribute
    {
        readonly int _minValue;
        readonly int _maxValue;

        /// <summary>
        /// Initialises a int range validation attribute
        /// </summary>
        /// <param name="minValue">The minimum expected int value</param>
        /// <param name="maxValue">The maximum expected int value</param>
        public IntRangeAttribute(int minValue, int maxValue)
        {
            _minValue = minValue;
            _maxValue = maxValue;
        }

        /// <summary>
        /// Gets the minimum expected int value
        /// </summary>
        public int MinValue
        {
            get { return _minValue; }
        }

        /// <summary>
        /// Gets the maximum expected int value
        /// </summary>
        public int MaxValue
        {
            get { return _maxValue; }
        }

        internal override IValidationRule CreateRuleFor(Type modelType, System.Reflection.PropertyInfo property, System.Linq.Expressions.LambdaExpression inputLambda)
        {
            var ruleType = typeof(IntRangeValidationRule<>).MakeGenericType(modelType);
            // The lookup needs the lambda's exact runtime type followed by two ints, matching the
            // rule's constructor.
            var ruleConstructor = ruleType.GetConstructor(new[] { inputLambda.GetType(), typeof(int), typeof(int) });

            if (ruleConstructor == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            return ruleConstructor.Invoke(new object[] { inputLambda, _minValue, _maxValue }) as IValidationRule;
        }

        /// <summary>
        /// Implement filter method
        /// Only allow digits within the expected value range (length defined by the length of the maximum value)
        /// </summary>
        /// <param name="newText">Value about to be inserted</param>
        /// <param name="attribute">Instance of the attribute from which parameters can be looked up</param>
        /// <returns>if bad then don't allow the insert</returns>
        public bool Filter(string newText, ValidationAttribute attribute)
        {
            var intRangeAttribute = attribute as IntRangeAttribute;
            // A null or mismatched attribute accepts every insert rather than throwing.
            if (intRangeAttribute == null)
            {
                // Shouldn't normally ever reach here
                return false;
            }

            // Allow only digits but restrict the number of digits by the allowed widt
            if (!Regex.IsMatch(newText, @"^\d{0," + intRangeAttribute.MaxValue.ToString(CultureInfo.InvariantCulture).Length + @"}$"))
            {
                return true;
            }

            // Check that the int will be within the expected range
            int parsedValue;
            // Only the upper bound is checked while typing, so a value starting below MinValue can
            // still be built up digit by digit; the full rule enforces the minimum. Empty text
            // fails TryParse and is refused.
            if (!int.TryParse(newText, out parsedValue) || parsedValue > intRangeAttribute.MaxValue)
            {
                return true;
            }

            return false;
        }
    }
}
