/*
 * Requires a property lease to be confirmed as following the post-2010 HCA model. The form type is
 * given at construction and only changes the wording of the error. Validate yields one result on
 * the same field it reads.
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

    public class LeaseBasedOnHcaModelValidationRule : ValidationRule<PropertyDetails>
    {
        /// <summary>
        /// Set once in the constructor. Only the message depends on it, not the pass or fail
        /// outcome.
        /// </summary>
        private readonly FormType _formType;

        public LeaseBasedOnHcaModelValidationRule(FormType formType)
        {
            _formType = formType;
        }

        #region Model

        public bool? IsLeaseBasedOnPost2010HcaModel;

        #endregion

        #region ValidationRule<PropertyDetails> Implementation

        protected override void AddInputs()
        {
            AddInput<bool?>("IsLeaseBasedOnPost2010HcaModel", m => m.IsLeaseBasedOnPost2010HcaModel);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("IsLeaseBasedOnPost2010HcaModel", m => m.IsLeaseBasedOnPost2010HcaModel);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Only true passes. Both false and an unanswered null fail.
            yield return CreateResult("IsLeaseBasedOnPost2010HcaModel", IsLeaseBasedOnPost2010HcaModel == true);
        }

        #region Overrides of ValidationRule<PropertyDetails>

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            // FormType.Dip ends the sentence with "DIP.", and every other form type ends it with
            // "application.".
            get { var applicationType = (_formType == FormType.Dip) ? "DIP." : "application."; return "If you answered no to this question you will be unable to continue with this " + applicationType; }
        }

        #endregion

        #endregion
    }
}
