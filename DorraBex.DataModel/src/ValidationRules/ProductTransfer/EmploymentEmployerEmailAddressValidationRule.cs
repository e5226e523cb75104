/*
 * Makes the employer email address mandatory when employment commenced within the six months
 * before the current local time. Without a commencement date, or with an older one, the email is
 * optional. The rule yields one result, against EmployerEmailAddress.
 */
using System;
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class EmploymentEmployerEmailAddressValidationRule : ValidationRule<EmploymentDetails> 
    {
        private const int EmployerEmailAddressMandatoryMonths = 6;

        public DateTime? EmploymentCommencement;
        public string EmployerEmailAddress;

        protected override void AddInputs()
        {
            AddInput("EmploymentCommencement", a => a.EmploymentCommencement);
            AddInput("EmployerEmailAddress", a => a.EmployerEmailAddress);
        }

        protected override void AddOutputs()
        {
            AddOutput("EmployerEmailAddress", a => a.EmployerEmailAddress);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            var isValid = true;

            if (EmploymentCommencement != null)
            {
                // check number of months 
                if (EmploymentCommencement >= DateTime.Now.AddMonths(-EmployerEmailAddressMandatoryMonths))
                {
                    // Reached when the commencement is on or after six months before now. A start
                    // four months ago, or any future date, qualifies; a start seven months ago
                    // does not. Whitespace-only text counts as missing.
                    isValid = !string.IsNullOrWhiteSpace(EmployerEmailAddress);
                }
            }

            yield return CreateResult("EmployerEmailAddress", isValid);
        }

        public override string ErrorMessage
            => string.Format("This field is mandatory as the applicant commenced employment less than {0} months ago.", EmployerEmailAddressMandatoryMonths);
    }
}
