/*
 * Blocks an application marked as having a guarantor. The single flag is both input and output,
 * and Validate yields one result for it. Only an explicit true fails.
 */
namespace DorraBex.DataModel.ValidationRules
{
    #region Directives
    using System.Linq.Expressions;
    using System.Collections.Generic;

    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    #endregion

    public class IsEitherApplicantGuarantorValidationRule : ValidationRule<NewLoanDataModel>
    {
        #region Model

        public bool? IsEitherApplicantGuarantor;

        #endregion

        #region ValidationRule<NewLoanDataModel> Implementation

        protected override void AddInputs()
        {
            AddInput<bool?>("IsEitherApplicantGuarantor", m => m.IsEitherApplicantGuarantor);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("IsEitherApplicantGuarantor", m => m.IsEitherApplicantGuarantor);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // False and null both pass, so leaving the question unanswered does not trigger the
            // message. Only true fails.
            yield return CreateResult("IsEitherApplicantGuarantor", IsEitherApplicantGuarantor == false || !IsEitherApplicantGuarantor.HasValue);
        }

        #region Overrides of ValidationRule<NewLoanDataModel>

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            // The message is shown on the flag itself, because that is the registered output.
            get { return "You will be unable to proceed with this DIP if the application contains a guarantor."; }
        }

        #endregion

        #endregion
    }
}
