namespace DorraBex.DataModel.ValidationRules
{
    #region Directives
    using System.Linq.Expressions;
    using System.Collections.Generic;

    using DorraBex.DataModel.Enums;
    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    #endregion

    /// <summary>
    /// Requires a previous surname for a Mrs who is married or divorced.
    /// </summary>
    public class MaidenNameMandatoryWhenMrsAndMarriedOrDivorcedValidationRule : ValidationRule<Applicant>
    {
        public Title? Title;
        public MaritalStatus? MaritalStatus;
        public string PreviousSurname;

        #region Overrides of ValidationRule<Applicant>

        /// <summary>
        /// Defines Inputs for the validation model.
        /// </summary>
        protected override void AddInputs()
        {
            AddInput<Title?>("Title", applicant => applicant.Title);
            AddInput<MaritalStatus?>("MaritalStatus", applicant => applicant.MaritalStatus);
            AddInput<string>("PreviousSurname", applicant => applicant.PreviousSurname);
        }

        /// <summary>
        /// Defines outputs for the validation model.
        /// </summary>
        protected override void AddOutputs()
        {
            AddOutput<string>("PreviousSurname", applicant => applicant.PreviousSurname);
        }

        /// <summary>
        /// Validate the current state of the model.
        /// </summary>
        /// <returns>
        /// An enumerable of all <see cref="T:DorraBex.Framework.Validation.ValidationResult"/>s for 
        /// this object.
        /// </returns>
        public override IEnumerable<ValidationResult> Validate()
        {
            // Any other title or marital status, including unset ones, makes the surname optional.
            var isMandatory = Title == Enums.Title.Mrs && (MaritalStatus == Enums.MaritalStatus.Married || MaritalStatus == Enums.MaritalStatus.Divorced);

            // A surname of only whitespace counts as missing.
            yield return CreateResult("PreviousSurname", !isMandatory || !string.IsNullOrWhiteSpace(PreviousSurname));
        }

        #endregion

        #region Overrides of ValidationRule<Applicant>

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            get { return "As the applicant is/was married a previous surname is mandatory"; }
        }

        #endregion
    }
}
