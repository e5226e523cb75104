/*
 * Requires a past address's moved-out date to be on or after its moved-in date.
 */
using System;
using System.Collections.Generic;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation;

namespace DorraBex.DataModel.ValidationRules
{
    public class ResidenceMovedOutDateValidationRule : ValidationRule<Residence>
    {
        public bool? IsCurrentAddress;
        public DateTime? DateMovedIn;
        public DateTime? DateMovedOut;

        protected override void AddInputs()
        {
            AddInput("IsCurrentAddress", m => m.IsCurrentAddress);
            AddInput("DateMovedIn", m => m.DateMovedIn);
            AddInput("DateMovedOut", m => m.DateMovedOut);
        }

        protected override void AddOutputs()
        {
            AddOutput("DatesMovedOut", m => m.DateMovedOut);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // A current address always passes. Otherwise both dates must be present, and moving
            // out on the same day passes. The result key DatesMovedOut must match the name given
            // to AddOutput.
            yield return CreateResult("DatesMovedOut", (IsCurrentAddress == true) || ((DateMovedOut != null && DateMovedIn != null) && DateMovedOut >= DateMovedIn));
        }

        public override string ErrorMessage => "Moved Out Date must be after Moved In Date";
    }
}
