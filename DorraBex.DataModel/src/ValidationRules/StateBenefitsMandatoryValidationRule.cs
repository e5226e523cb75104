/*
 * Makes the benefits income figure mandatory for applicants whose employment status is Benefits.
 * It reports a single result against Income.Benefits.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class StateBenefitsMandatoryValidationRule : ValidationRule<EmploymentDetails>
    {
        public EmploymentStatus? EmploymentStatus;
        public int? Benefits;

        protected override void AddInputs()
        {
            AddInput(Keys.EmploymentStatus, m => m.EmploymentStatus);
            AddInput(Keys.Benefits, m => m.Income.Benefits);
        }
        protected override void AddOutputs()
        {
            AddOutput(Keys.Benefits, m => m.Income.Benefits);
        }
        public override IEnumerable<ValidationResult> Validate()
        {
            // The type is written as Enums.EmploymentStatus because the field of the same name
            // would otherwise take the name. A null status passes, so the check applies only once
            // Benefits is chosen.
            yield return CreateResult(Keys.Benefits, EmploymentStatus != Enums.EmploymentStatus.Benefits || Benefits.HasValue);    //only mandatory when applicants status is "Benefits"
        }

        public override string ErrorMessage
        {
            get
            {
                return "Please complete this mandatory field";
            }
        }
    }
}
