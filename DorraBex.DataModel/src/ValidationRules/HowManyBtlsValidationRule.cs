/*
 * Checks the number of buy-to-let properties on a financial history by deferring to an
 * IHowManyBtlsValidator from the service locator. The same field serves as input and output. A
 * missing value passes without consulting the validator, and the error text also comes from that
 * validator.
 */
namespace DorraBex.DataModel.ValidationRules
{
    #region Directives
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using DorraBex.DataModel.BusinessLogic;
    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    using DorraBex.Utilities.ServiceLocation;
    #endregion

    public class HowManyBtlsValidationRule : ValidationRule<FinancialHistory>
    {
        /// <summary>
        /// This is resolved when the rule is constructed, so the locator must be set up before any
        /// instance is created.
        /// </summary>
        private readonly IHowManyBtlsValidator _howManyBtlsValidator = ServiceLocator.Instance.Resolve<IHowManyBtlsValidator>();
        public int? HowManyBtls;

        #region Overrides of ValidationRule<FinancialHistory>

        protected override void AddInputs()
        {
            AddInput<int?>("HowManyBtls", fh => fh.HowManyBtls);
        }

        protected override void AddOutputs()
        {
            AddOutput<int?>("HowManyBtls", fh => fh.HowManyBtls);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // A null count short-circuits, so IsValid is only called with an actual number.
            bool isValid = !HowManyBtls.HasValue || _howManyBtlsValidator.IsValid(HowManyBtls.Value);
            yield return CreateResult("HowManyBtls", isValid);
        }

        #endregion

        #region Overrides of ValidationRule<FinancialHistory>

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            // The message is read from the validator each time, so it matches whatever limit the
            // validator applies.
            get { return _howManyBtlsValidator.ErrorMessage; }
        }

        #endregion
    }
}
