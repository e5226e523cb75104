using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules
{
    /// <summary>
    /// This validation rule always returns the same result which is not suitable for general purpose use.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public abstract class ToggleStateWorkaroundValidationRule<T> : ValidationRuleWorkaround<T> where T : ModelBase
    {
        /// <summary>
        /// Rules derived from this class set state on the model themselves instead of returning
        /// results.
        /// </summary>
        protected ToggleStateWorkaroundValidationRule(T model) : base(model) { }

        protected void AddToggle<T1>(string outputKey, Expression<Func<T, T1>> outputExpr)
        {
            AddOutput(outputKey, outputExpr);
        }

        /// <summary>
        /// Pushes an invalid and then a valid result for the same property, so the state always
        /// flips and listeners see a change even when the property was already valid.
        /// </summary>
        protected void ToggleValidResult(ModelBase model, string propertyName)
        {
            //The returning result from the Execute method causes the dependency property to update the input validation state.
            //Invoke ValidationState.Update method to indicate the state changes to the invarianceValidationRule in ValidationState class.The model check is not needed as it may cause unnecessary changes.
            model.ValidationState.Update(propertyName, new ValidationResult(Name, BindingId, false, propertyName, String.Empty));

            //This valid result is purely to force VM to recheck validation state immediately after an update. The rule always returns the same result which is not suitable for general purpose use.
            model.ValidationState.Update(propertyName, new ValidationResult(Name, BindingId, true, propertyName, String.Empty));
        }
    }
}
