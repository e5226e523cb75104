/*
 * Requires Capital and Interest repayment on shared ownership applications. Instead of Validate,
 * this rule overrides SetValidation and works directly from the model it is given. It walks every
 * mortgage and writes a result onto that mortgage's first loan element.
 */
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class SharedOwnershipRepaymentMethodValidationRule : ValidationRuleWorkaround<NewLoanDataModel>
    {
        public bool? IsSharedOwnership;
        public RepaymentMethod?[] RepaymentMethod;

        public SharedOwnershipRepaymentMethodValidationRule(NewLoanDataModel model) : base(model) { }
        

        protected override void AddInputs()
        {
            AddInput(Keys.IsSharedOwnership, m => m.IsSharedOwnership);
            AddInput(Keys.RepaymentMethod, m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.RepaymentMethod);
        }
        protected override void AddOutputs()
        {
            AddOutput(Keys.RepaymentMethod, m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.RepaymentMethod);
        }
        public override string ErrorMessage
        {
            get
            {
                return "You can only have a Capital and Interest repayment type for Shared Ownership mortgages.";
            }
        }


        /// <summary>
        /// Each mortgage must have at least one loan element, because index 0 is read. Any other
        /// loan elements receive no result.
        /// </summary>
        public override void SetValidation(NewLoanDataModel model)
        {
            foreach (var m in model.Mortgages)
            {
                var loanElement = m.LoanElements[0];
                // The type is written as Enums.RepaymentMethod because the field named
                // RepaymentMethod would otherwise take that name. A null repayment method also
                // fails when shared ownership is true.
                bool isNotValid = (model.IsSharedOwnership == true &&
                                   loanElement.RepaymentMethod != Enums.RepaymentMethod.CapitalAndInterest);
                SetResult(loanElement, Keys.RepaymentMethod, !isNotValid);
            }
        }
    }
}
