/*
 * Flags an employment start date that is implausibly old or out of range. The warning text is kept
 * in a field that Validate sets and ErrorMessage returns.
 */
using System;
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class EmploymentCommencementDateRule : ValidationRule<EmploymentDetails>
    {
        public DateTime? EmploymentCommencement;
        private string _errorMessage;

        public EmploymentCommencementDateRule()
        {
            Name = "Employment Commencement Date Rule";
        }

        protected override void AddInputs()
        {
            AddInput("EmploymentCommencement", employment => employment.EmploymentCommencement);
        }

        protected override void AddOutputs()
        {
            AddOutput("EmploymentCommencement", employment => employment.EmploymentCommencement);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            var passed = true;
            // Cleared on each run so a warning from an earlier validation doesn't stay on a later
            // passing result.
            _errorMessage = string.Empty;

            if (EmploymentCommencement != null)
            {
                // Dates more than 50 years before today fail with the softer warning.
                if (DateTime.Today.AddYears(-50) > EmploymentCommencement)
                {
                    passed = false;
                    _errorMessage = "Warning: the date started/established exceeds 50 years. Please ensure the date is correct";
                }

                // Checked second, so when both checks fail, as with a 1935 date, this range
                // message overwrites the 50-year one. The bound date itself passes this check.
                if (EmploymentCommencement < new DateTime(1940, 12, 31) || EmploymentCommencement > DateTime.Today)
                {
                    passed = false;
                    _errorMessage = String.Format("Warning: An incorrect date has been entered. Please re-enter a valid date between 31/12/1940 and {0} in the format of dd/mm/yyyy.", DateTime.Today.ToString("d"));
                }
            }
            // A null date passes. ErrorMessage is read after the checks, so it holds the final
            // warning.
            yield return CreateResult("EmploymentCommencement", passed, ErrorMessage);
        }

        public override string ErrorMessage => _errorMessage;
    }
}
