/*
 * Base for rules that write their results straight into the model's ValidationState instead of
 * returning them.
 */
using System.Collections.Generic;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules
{
    public abstract class ValidationRuleWorkaround<T> : ValidationRule<T> where T : ModelBase
    {
        private readonly T _model;

        protected ValidationRuleWorkaround(T model)
        {
            _model = model;
        }

        abstract public void SetValidation(T model);

        public sealed override IEnumerable<ValidationResult> Validate()
        {
            // SetValidation gets the model captured at construction, and the returned list is
            // always empty. Any result reaches the model only through SetResult.
            SetValidation(_model);
            return new List<ValidationResult>();
        }

        protected void SetResult(ModelBase model, string propertyName, bool isValid)
        {
            model.ValidationState.Update(propertyName, new ValidationResult(Name, BindingId, isValid, propertyName, ErrorMessage));
        }
    }
}
