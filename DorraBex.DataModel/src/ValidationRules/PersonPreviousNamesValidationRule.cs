/*
 * Treats a person's previous-name details as all-or-nothing. Any sign of a previous name makes
 * both the previous title and the previous surname required. Validate yields two results, one for
 * each of those fields.
 */
namespace DorraBex.DataModel.ValidationRules
{
    #region Directives
    using System.Linq.Expressions;
    using System.Collections.Generic;

    using DorraBex.DataModel.Enums;
    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    #endregion

    public class PersonPreviousNamesValidationRule : ValidationRule<Person>
    {
        public bool? HavePreviousName;
        public Title? PreviousTitle;
        public string PreviousSurname;

        #region Overrides of ValidationRule<Person>

        protected override void AddInputs()
        {
            AddInput<bool?>("HavePreviousName", p => p.HavePreviousName);
            AddInput<Title?>("PreviousTitle", p => p.PreviousTitle);
            AddInput<string>("PreviousSurname", p => p.PreviousSurname);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("HavePreviousName", p => p.HavePreviousName);
            AddOutput<Title?>("PreviousTitle", p => p.PreviousTitle);
            AddOutput<string>("PreviousSurname", p => p.PreviousSurname);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Setting HavePreviousName to true, choosing a title or typing any surname triggers
            // the requirement. If HavePreviousName is false or null and the other two are empty,
            // nothing is required.
            var allFieldsRequired = HavePreviousName == true || PreviousTitle != null || !string.IsNullOrEmpty(PreviousSurname);

            // For example, a surname "Smith" with a null title fails here but passes the surname
            // check below.
            yield return CreateResult("PreviousTitle", !allFieldsRequired || PreviousTitle != null);
            // IsNullOrEmpty treats whitespace as a value, so a surname of spaces satisfies this
            // check.
            yield return CreateResult("PreviousSurname", !allFieldsRequired || !string.IsNullOrEmpty(PreviousSurname));
        }

        #endregion

        #region Overrides of ValidationRule

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            get { return "Please complete this mandatory field"; }
        }

        #endregion
    }
}
