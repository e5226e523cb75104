/*
 * Requires an applicant to have at least one of a home or a mobile telephone number. It gives both
 * fields the same result, so the error appears against whichever field the user is looking at.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;

namespace DorraBex.DataModel.ValidationRules
{
    public class ApplicantEitherTelephoneNumber : ValidationRule<Applicant>
    {
        public string HomeTelephoneNumber;
        public string MobileTelephoneNumber;

        protected override void AddInputs()
        {
            AddInput<string>("HomeTelephoneNumber", m => m.HomeTelephoneNumber);
            AddInput<string>("MobileTelephoneNumber", m => m.MobileTelephoneNumber);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("HomeTelephoneNumber", m => m.HomeTelephoneNumber);
            AddOutput<string>("MobileTelephoneNumber", m => m.MobileTelephoneNumber);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // A null or empty string counts as missing, while a string of spaces counts as
            // present. For example, a null home number and a non-empty mobile number give true.
            bool isValid = !string.IsNullOrEmpty(HomeTelephoneNumber) || !string.IsNullOrEmpty(MobileTelephoneNumber);
            // Both fields share the outcome, so filling in either number clears the error on both.
            yield return CreateResult("HomeTelephoneNumber", isValid);
            yield return CreateResult("MobileTelephoneNumber", isValid);
        }

        public override string ErrorMessage
        {
            get
            {
                return "Either a Home or Mobile telephone number must be entered";
            }
        }
    }
}
