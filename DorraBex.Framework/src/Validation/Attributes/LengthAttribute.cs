using System;
using System.Linq;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Validation requiring a value to be a string between a minimum and maximum length value (Applies to int and decimal as well)
    /// </summary>
    public class LengthAttribute : ValidationAttribute, IFilterAttribute
    {
        readonly int _maxLength;
        readonly int _minLength;

        /// <summary>
        /// Allows specification of a fixed length
        /// </summary>
        /// <param name="fixedLength">The required length of the string</param>
        public LengthAttribute(int fixedLength)
        {
            _minLength = fixedLength;
            _maxLength = fixedLength;
        }

        /// <summary>
        /// Allows specification of a length range
        /// </summary>
        /// <param name="minLength">The minimum required length of the string</param>
        /// <param name="maxLength">The maximum required length of the string</param>
        public LengthAttribute(int minLength, int maxLength)
        {
            _minLength = minLength;
            _maxLength = maxLength;
        }

        /// <summary>
        /// The maximum required length of the string
        /// </summary>
        public int MaxLength { get { return _maxLength; } }

        /// <summary>
        /// The minimum required length of the string
        /// </summary>
        public int MinLength { get { return _minLength; } }

        /// <summary>
        /// The rule receives both bounds; the keystroke filter only enforces the maximum.
        /// </summary>
        internal override IValidationRule CreateRuleFor(Type modelType, System.Reflection.PropertyInfo property, System.Linq.Expressions.LambdaExpression inputLambda)
        {
            var ruleType = typeof(StringLengthValidationRule<>).MakeGenericType(modelType);
            var ruleConstructor = ruleType.GetConstructor(new[] { inputLambda.GetType(), typeof(int), typeof(int) });

            if (ruleConstructor == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            return ruleConstructor.Invoke(new object[] { inputLambda, _minLength, _maxLength }) as IValidationRule;
        }

        /// <summary>
        /// Implement filter method
        /// Restrict the entry to the maximum length
        /// </summary>
        /// <param name="newText">Value about to be inserted</param>
        /// <param name="attribute">Instance of the attribute from which parameters can be looked up</param>
        /// <returns>if bad then don't allow the insert</returns>
        public bool Filter(string newText, ValidationAttribute attribute)
        {
            // This throws a NullReferenceException if the attribute passed in is not a
            // LengthAttribute.
            var lengthAttribute = attribute as LengthAttribute;

            // Must be within the defined length
            if (newText.Length > lengthAttribute.MaxLength)
            {
                return true;
            }

            return false;
        }
    }
}
