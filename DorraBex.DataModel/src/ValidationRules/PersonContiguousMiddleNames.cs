/*
 * Requires a second forename whenever a third forename is present, so middle names fill in order.
 * Validate yields one result and attaches it to Forename2.
 */
namespace DorraBex.DataModel.ValidationRules
{
    #region Directives
    using System.Linq.Expressions;
    using System.Collections.Generic;

    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    #endregion

    public class PersonContiguousMiddleNames : ValidationRule<Person>
    {
        public string Forename2;
        public string Forename3;

        #region Overrides of ValidationRule<Person>

        protected override void AddInputs()
        {
            AddInput<string>("Forename2", p => p.Forename2);
            AddInput<string>("Forename3", p => p.Forename3);
        }

        protected override void AddOutputs()
        {
            // Only Forename2 is an output, because that is the field the user must fill to clear
            // the error.
            AddOutput<string>("Forename2", p => p.Forename2);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Only a null check is made. Forename3 "A" with Forename2 null fails, while an empty
            // string in Forename2 counts as present.
            yield return CreateResult("Forename2", Forename3 == null || Forename2 != null);
        }

        #endregion

        #region Overrides of ValidationRule

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            get { return "The Second Forename is mandatory if a Third Forename has been entered."; }
        }

        #endregion
    }
}
