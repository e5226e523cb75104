/*
 * Requires an applicant's optional residence moved-in date to equal the moved-out date of the main
 * residence, unless that residence is the current address.
 */
using System;
using System.Collections.Generic;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation;
using System.Linq.Expressions;
using DorraBex.Utilities;

namespace DorraBex.DataModel.ValidationRules
{
    public class ResidenceOptionalMovedInDateValidationRule : ValidationRule<Applicant>
    {
        public bool? IsCurrentAddress;
        public DateTime? DateMovedOut;
        public DateTime? DateMovedIn;

        protected override void AddInputs()
        {
            AddInput("IsCurrentAddress", m => m.Residence.IsCurrentAddress);
            AddInput("DateMovedOut", m => m.Residence.DateMovedOut);
            AddInput("DateMovedIn", m => m.ResidenceOptional.DateMovedIn);
        }

        protected override void AddOutputs()
        {
            AddOutput("DateMovedIn", m => m.ResidenceOptional.DateMovedIn);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // The comparison is exact on the full DateTime, including time of day. Two null dates
            // compare equal under lifted ==, so both missing passes.
            yield return CreateResult("DateMovedIn", (IsCurrentAddress == true) || (DateMovedIn == DateMovedOut));
        }

        public override string ErrorMessage => "Moved In Date of 'Current Address' must be the same as the 'Moved Out Date' of the applicant's 'Previous Address'";
    }
}
