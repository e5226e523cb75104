/*
 * Base class that ties validation into the rule engine. Execute returns Validate's results, and
 * CreateResult builds each one with the rule's Name and BindingId.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.Framework.Model;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Framework.Validation.Rules
{
    /// <summary>
    /// Base class for ValidationRules implemented using the GenericRule framework.
    /// </summary>
    /// <typeparam name="T">The model type.</typeparam>
    public abstract class ValidationRule<T> : GenericRule<T>, IValidationRule where T : ModelBase
    {
        public abstract IEnumerable<ValidationResult> Validate();

        public abstract string ErrorMessage { get; }

        internal override IEnumerable<RuleResult> Execute()
        {
            return Validate();
        }

        protected ValidationResult CreateResult(string dependencyKey, bool isValid, string? errorMessage = null, int? index = null)
        {
            // Valid results carry no message. An invalid result uses the given message or, when
            // that is null, ErrorMessage.
            return isValid ? new ValidationResult(Name, BindingId, isValid, dependencyKey, null, index) : new ValidationResult(Name, BindingId, isValid, dependencyKey, errorMessage ?? ErrorMessage, index);
        }
    }
}
