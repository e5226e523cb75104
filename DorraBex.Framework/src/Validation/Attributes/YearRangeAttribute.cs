using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Validates that a year field lies within an expected validation range
    /// </summary>
    public class YearRangeAttribute : ValidationAttribute, IFilterAttribute
    {
        readonly int _minValue;
        readonly int _maxValue;

        /// <summary>
        /// Initialises a year range validation attribute
        /// </summary>
        /// <param name="minValue">The minimum expected year value</param>
        /// <param name="maxValue">The maximum expected year value</param>
        public YearRangeAttribute(int minValue, int maxValue)
        {
            _minValue = minValue;
            _maxValue = maxValue;
        }

        /// <summary>
        /// Gets the minimum expected year value
        /// </summary>
        public int MinValue
        {
            get { return _minValue; }
        }

        /// <summary>
        /// Gets the maximum expected year value
        /// </summary>
        public int MaxValue
        {
            get { return _maxValue; }
        }

        internal override IValidationRule CreateRuleFor(Type modelType, System.Reflection.PropertyInfo property, System.Linq.Expressions.LambdaExpression inputLambda)
        {
            var ruleType = typeof(YearRangeValidationRule<>).MakeGenericType(modelType);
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
            var yearRangeAttribute = attribute as YearRangeAttribute;

            // Allow only digits but restrict the number of digits by the allowed widt
            if (!Regex.IsMatch(newText, @"^\d{0," + yearRangeAttribute.MaxValue.ToString(CultureInfo.InvariantCulture).Length + @"}$"))
            {
                return true;
            }

            // Check that the int will be within the expected range
            int parsedValue;
            // Typing begins below MinValue, such as "1" toward 1990, so only the upper bound is
            // checked; empty text is refused because it does not parse.
            if (!int.TryParse(newText, out parsedValue) || parsedValue > yearRangeAttribute.MaxValue)
            {
                return true;
            }

            return false;
        }
    }
}
