/*
 * Requires an answer to the primary-residence question on each mortgage's property, unless the
 * model is shared ownership. SetValidation reads the model directly, not the input fields. It
 * decides shared ownership once and then sets one result per mortgage property.
 */
namespace DorraBex.DataModel.ValidationRules
{
    #region Directives

    using System.Linq.Expressions;

    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    using DorraBex.Utilities;
    using StringUtils = DorraBex.Utilities.StringUtils;

    #endregion

    public class IsPrimaryResidenceValidationRule : ValidationRuleWorkaround<NewLoanDataModel>
    {
        /// <summary>
        /// Declared to match the registered input name, though SetValidation checks each property
        /// on the model instead.
        /// </summary>
        public bool?[] IsPrimaryResidence;
        public bool? IsSharedOwnership;

        public IsPrimaryResidenceValidationRule(NewLoanDataModel model) : base(model)
        {
        }

        #region Overrides of ValidationRuleWorkaround<NewLoanDataModel>

        /// <summary>
        /// Defines Inputs for the validation model.
        /// </summary>
        protected override void AddInputs()
        {
            AddInput<bool?>("IsSharedOwnership", m => m.IsSharedOwnership);
            AddInput<bool?>("IsPrimaryResidence", m => m.Mortgages.AnyInstance.Property.IsPrimaryResidence);
        }

        /// <summary>
        /// Defines outputs for the validation model.
        /// </summary>
        protected override void AddOutputs()
        {
            AddOutput<bool?>("IsPrimaryResidence", m => m.Mortgages.AnyInstance.Property.IsPrimaryResidence);
        }

        #endregion

        #region Implementation of IValidationRule<NewLoanDataModel>

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            get { return "Warning: Please select either Yes or No"; }
        }

        public override void SetValidation(NewLoanDataModel model)
        {
            // Shared ownership only excuses the question when the model reports the
            // IsSharedOwnership field as relevant and it is true. A true value on an irrelevant
            // field is ignored.
            var isSharedOwnership = model.IsRelevant(StringUtils.StringFrom.Expr(() => model.IsSharedOwnership)) &&
                                    model.IsSharedOwnership == true;

            foreach (var mortgage in model.Mortgages)
            {
                var property = mortgage.Property;
                // Either Yes or No passes, and only null fails. For example, with shared ownership
                // false, a property with IsPrimaryResidence null is flagged. With shared ownership
                // true and relevant, every property passes.
                var isValid = isSharedOwnership || property.IsPrimaryResidence != null;
                SetResult(property, "IsPrimaryResidence", isValid);
            }
        }

        #endregion
    }
}
