using System;
using System.Globalization;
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
            // constants; they are parsed with the invariant culture, so "0.5" reads the same
            // whatever the current decimal separator is.
            _minValue = decimal.Parse(minValue, CultureInfo.InvariantCulture);
            _maxValue = decimal.Parse(maxValue, CultureInfo.InvariantCulture);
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
            if (!Regex.IsMatch(newText, @"^" + (decimalRangeAttribute.MinValue < 0 ? "-?" : "") + @"\d{0," + intLength + @"}(\.\d{0," + precision + @"})?$"))
            {
                return true;
            }

            // An empty field or a lone minus sign is an allowed intermediate state.
            if (newText.Length == 0 || newText == "-")
            {
                return false;
            }

            // Check that decimal will be within the expected range
            decimal parsedValue;
            // A bound is only enforced where further digits cannot bring the value back into range,
            // so with a minimum of 10 the first keystroke "1" is accepted.
            if (!decimal.TryParse(newText, NumberStyles.Number, CultureInfo.InvariantCulture, out parsedValue)
                || (parsedValue < decimalRangeAttribute.MinValue && parsedValue < 0)
                || (parsedValue > decimalRangeAttribute.MaxValue && parsedValue > 0))
            {
                return true;
            }

            // False means the insert is accepted.
            return false;
        }
    }
}
