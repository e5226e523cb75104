/*
 * Tracks validation results per property. A property is in error when any of its results is
 * invalid. Changing only an error message still counts as a state change.
 */
using System;
using System.Collections;
using System.Linq;
using DorraBex.Framework.Validation;
using DorraBex.Shared.Utilities;

namespace DorraBex.Framework.Model
{
    internal class ValidationState : RuleResultState<ValidationResult>
    {
        internal bool HasError(string propertyName)
        {
            if (!State.ContainsKey(propertyName))
            {
                return false;
            }

            return State[propertyName].Any(x => !x.IsValid);
        }

        internal IEnumerable GetErrors(string propertyName)
        {
            // A null or empty name returns the invalid messages of every property, flattened into
            // one sequence.
            if (String.IsNullOrEmpty(propertyName))
            {
                return State.SelectMany(vrl => vrl.Value.Where(vr => !vr.IsValid).Select(vr => vr.ErrorMessage));
            }

            if (!State.ContainsKey(propertyName))
            {
                // A name that has never been updated yields an empty sequence rather than
                // throwing.
                return new string[]{};
            }

            return State[propertyName].Where(vr => !vr.IsValid).Select(vr => vr.ErrorMessage);
        }

        protected sealed override bool HasChanged(ValidationResult result, ValidationResult existingResult)
        {
            // A still-invalid result with a new message returns true, so StateChanged fires and
            // the new text is picked up.
            return existingResult.IsValid != result.IsValid || existingResult.ErrorMessage != result.ErrorMessage;
        }
    }
}
