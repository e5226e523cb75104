/*
 * Blocks the decision in principle only when the applicant has explicitly said the property will
 * not be their main residence. The answer is read from NewLoanDataModel.IsUpfrontPrimaryResidence
 * and one result is reported back against it.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class IsUpfrontPrimaryResidenceValidationRule : ValidationRule<NewLoanDataModel>
    {
        public bool? IsUpfrontPrimaryResidence;

        protected override void AddInputs()
        {
            AddInput(Keys.IsUpfrontPrimaryResidence, m => m.IsUpfrontPrimaryResidence);
        }
        protected override void AddOutputs()
        {
            AddOutput(Keys.IsUpfrontPrimaryResidence, m => m.IsUpfrontPrimaryResidence);
        }
        public override IEnumerable<ValidationResult> Validate()
        {
            // Only an explicit false fails. True passes, and so does an unanswered null, so the
            // error does not appear before the question is answered.
            yield return CreateResult(Keys.IsUpfrontPrimaryResidence, IsUpfrontPrimaryResidence == true || !IsUpfrontPrimaryResidence.HasValue);    
        }

        public override string ErrorMessage
        {
            get
            {
                return
                    "You will be unable to proceed with this DIP if the property will not be the applicants' main residence.";
            }
        }
    }
}
