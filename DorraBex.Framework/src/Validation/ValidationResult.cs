/*
 * Rule engine result extended with a validity flag and an optional error message, both set once at
 * construction.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.Framework.Validation
{
    public class ValidationResult : RuleResult
    {
        /// <summary>
        /// The constructor is internal, so results are created only within this assembly. ToString
        /// appends both values to the base text.
        /// </summary>
        internal ValidationResult(string? ruleName, string? bindingId, bool isValid, string? dependencyKey, string? errorMessage, int? index = null) 
            : base(ruleName, bindingId, dependencyKey, index)
        {
            IsValid = isValid;
            ErrorMessage = errorMessage;
        }

        public bool IsValid { get; private set; }

        public string? ErrorMessage { get; private set; }

        public override string ToString()
        {
            return base.ToString() + ", IsValid = " + IsValid + ", ErrorMessage = " + ErrorMessage;
        }
    }
}
