/*
 * Requires the applicant's middle-name confirmation flag to be set, yielding a single result on
 * that field that uses the shared ErrorMessage.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation;

namespace DorraBex.DataModel.ValidationRules
{
    public class ApplicantConfirmNames : ValidationRule<Applicant>
    {
        public bool? ConfirmedMiddleName;

        protected override void AddInputs()
        {
            AddInput<bool?>("ConfirmedMiddleName", m => m.ConfirmedMiddleName);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("ConfirmedMiddleName", m => m.ConfirmedMiddleName);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Only an explicit true passes, so both null and false fail and an unanswered
            // confirmation is reported.
            yield return CreateResult("ConfirmedMiddleName", ConfirmedMiddleName == true);
        }

        public override string ErrorMessage
        {
            get
            {
                return "Please indicate that the applicant's middle names have been entered where applicable.";
            }
        }
    }
}
