using System;
using System.Linq;
using System.Text.RegularExpressions;
using DorraBex.Utilities.NumberUtils;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Validates that a decimal field lies within an expected validation range
    /// </summary>
    public class DecimalRangeAttribute : ValidationAttribute, IFilterAttribute
    {
        readonly decimal _minValue;
        readonly decimal _maxValue;

        /// <summary>
        /// Initialises a decimal range validation attribute
        /// </summary>
        /// <param name="minValue">The minimum expected decimal value</param>
        /// <param name="maxValue">The maximum expected decimal value</param>
        public DecimalRangeAttribute(string minValue, string maxValue)
        {
            // The bounds arrive as strings because attribute arguments cannot be decimal
            // constants; decimal.Parse uses the current culture, so "0.5" fails or misreads where
            // the comma is the decimal separator.
            _minValue = decimal.Parse(minValue);
            _maxValue = decimal.Parse(maxValue);
        }

        /// <summary>
        /// Gets the minimum expected decimal value
        /// </summary>
        public decimal MinValue
        {
            get { return _minValue; }
        }

        /// <summary>
        /// Gets the maximum expected decimal value
        /// </summary>
        public decimal MaxValue
        {
            get { return _maxValue; }
        }

        /// <summary>
        /// The rule is built by reflection because the model type is only known at run time; the
        /// constructor lookup must match the lambda's exact runtime type plus two decimals.
        /// </summary>
        internal override IValidationRule CreateRuleFor(Type modelType, System.Reflection.PropertyInfo property, System.Linq.Expressions.LambdaExpression inputLambda)
        {
            var ruleType = typeof(DecimalRangeValidationRule<>).MakeGenericType(modelType);
            var ruleConstructor = ruleType.GetConstructor(new[] { inputLambda.GetType(), typeof(decimal), typeof(decimal)});

            if (ruleConstructor == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            return ruleConstructor.Invoke(new object[] { inputLambda, _minValue, _maxValue }) as IValidationRule;
        }

        /// <summary>
        /// Implement filter method
        /// Only allow digits within the expected value range (length and precision defined by the maximum value)
        /// </summary>
        /// <param name="newText">Value about to be inserted</param>
        /// <param name="attribute">Instance of the attribute from which parameters can be looked up</param>
        /// <returns>if bad then don't allow the insert</returns>
        public bool Filter(string newText, ValidationAttribute attribute)
        {
            var decimalRangeAttribute = attribute as DecimalRangeAttribute;

            // Determine length of int and precision parts
            var intLength = decimalRangeAttribute.MaxValue.IntegerLength();
            // Both the digit count and the decimal places come from MaxValue alone, so a bound of
            // 999.99 allows up to three integer digits and two decimal places.
            var precision = decimalRangeAttribute.MaxValue.Precision();

            // Allow digits, length restricted, decimal point then remaining digits up to precision length
            if (!Regex.IsMatch(newText, @"^\d{0," + intLength + @"}(\.\d{0," + precision + @"})?$"))
            {
                return true;
            }

            // Check that decimal will be within the expected range
            decimal pot;
            // An intermediate value below MinValue is rejected here, so with a minimum of 10 the
            // first keystroke "1" is refused.
            if (!decimal.TryParse(newText, out pot) || pot < decimalRangeAttribute.MinValue || pot > decimalRangeAttribute.MaxValue)
            {
                return true;
            }

            // False means the insert is accepted.
            return false;
        }
    }
}
