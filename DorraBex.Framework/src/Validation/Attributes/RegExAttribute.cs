using System;
using System.Linq;
using System.Text.RegularExpressions;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Validation requiring a value to pass a regular expression
    /// </summary>
    public class RegExAttribute : ValidationAttribute, IFilterAttribute
    {
        readonly Regex _allowedCharacterRegex;
        readonly Regex _fullStringRegex;
        readonly string _errorMessage;

        /// <summary>
        /// Initialises a regex field validation attribute
        /// </summary>
        /// <param name="allowedCharacterExpr">The regular expression matching allowed characters</param>
        /// <param name="errorMessage">User friendly error message</param>
        public RegExAttribute(string allowedCharacterExpr, string errorMessage = "Incorrect format")
        {
            // With one expression, the same Regex instance serves both keystroke filtering and
            // full-value validation.
            _allowedCharacterRegex = new Regex(allowedCharacterExpr);
            _fullStringRegex = _allowedCharacterRegex;
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// Initialises a regex field validation attribute
        /// </summary>
        /// <param name="allowedCharacterExpr">The regular expression matching allowed characters</param>
        /// <param name="fullStringExpr">The regular expression matching the entire string</param>
        /// <param name="errorMessage">User friendly error message</param>
        public RegExAttribute(string allowedCharacterExpr, string fullStringExpr, string errorMessage = "Incorrect format")
        {
            _allowedCharacterRegex = new Regex(allowedCharacterExpr);
            // The full-string pattern is only used by the validation rule; typing is checked
            // against the allowed-character pattern alone.
            _fullStringRegex = new Regex(fullStringExpr);
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// The allowed character regular expression
        /// </summary>
        public string AllowedCharacterExpression { get { return _allowedCharacterRegex.ToString(); } }

        /// <summary>
        /// The full string expression (which may be the same as the allowed character expression)
        /// </summary>
        public string FullStringExpression { get { return _fullStringRegex.ToString(); } }

        internal override IValidationRule CreateRuleFor(Type modelType, System.Reflection.PropertyInfo propertyInfo, System.Linq.Expressions.LambdaExpression inputLambda)
        {
            var ruleType = typeof(RegularExpressionValidationRule<>).MakeGenericType(modelType);
            // Only the full-string regex goes to the rule; the allowed-character regex never
            // leaves this attribute.
            var ruleConstructor = ruleType.GetConstructor(new[] { inputLambda.GetType(), typeof(Regex), typeof(string) });

            if (ruleConstructor == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            return ruleConstructor.Invoke(new object[] { inputLambda, _fullStringRegex, _errorMessage }) as IValidationRule;
        }

        /// <summary>
        /// Implement filter method
        /// Only allow certain characters to be entered into an input box
        /// </summary>
        /// <param name="newText">Value about to be inserted</param>
        /// <param name="attribute">Instance of the attribute from which parameters can be looked up</param>
        /// <returns>if bad then don't allow the insert</returns>
        public bool Filter(string newText, ValidationAttribute attribute)
        {
            var regExAttribute = attribute as RegExAttribute;
            // The pattern is rebuilt from its string on every keystroke, so options set on the
            // compiled Regex are not carried over.
            var m = Regex.Match(newText, regExAttribute.AllowedCharacterExpression);
            // The first match must cover the whole text, so an unanchored "[0-9]*" still rejects
            // "12a" because its match has length 2.
            if (!m.Success || m.Length != newText.Length)
            {
                return true;
            }
            return false;
        }
    }
}
