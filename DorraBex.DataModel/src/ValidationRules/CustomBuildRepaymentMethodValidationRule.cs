/*
 * For custom build applications, requires the repayment method on each mortgage's first loan
 * element to be capital and interest. Instead of yielding results, SetValidation walks the model
 * passed to it and records one result per mortgage directly on that loan element.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;

namespace DorraBex.DataModel.ValidationRules
{
    public class CustomBuildRepaymentMethodValidationRule : ValidationRuleWorkaround<NewLoanDataModel>
    {
        public bool? IsCustomBuild;

        public RepaymentMethod?[] RepaymentMethod;

        public CustomBuildRepaymentMethodValidationRule(NewLoanDataModel model) : base(model) { }

        protected override void AddInputs()
        {
            AddInput<bool?>("IsCustomBuild", m => m.IsCustomBuild);
            AddInput<RepaymentMethod?>("RepaymentMethod", m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.RepaymentMethod);
        }

        protected override void AddOutputs()
        {
            AddOutput<RepaymentMethod?>("RepaymentMethod", m => m.Mortgages.AnyInstance.RepaymentMethod);
        }

        public override void SetValidation(NewLoanDataModel model)
        {
            foreach (var mortgage in model.Mortgages)
            {
                // Only the first loan element is checked, which requires each mortgage to have at
                // least one.
                var mortgageRepaymentMethod = mortgage.LoanElements[0].RepaymentMethod;

                // The rule passes when the custom-build flag is not relevant to the model or is
                // explicitly false; otherwise the method must be CapitalAndInterest. A relevant
                // flag that is null is not equal to false, so it still requires the method to
                // match.
                bool result = (!model.IsRelevant(DorraBex.Utilities.StringUtils.StringFrom.Expr<bool?>(() => model.IsCustomBuild)) || model.IsCustomBuild == false)
                    || mortgageRepaymentMethod == DorraBex.DataModel.Enums.RepaymentMethod.CapitalAndInterest;

                // The result is attached to the loan element object itself rather than to an
                // index.
                SetResult(mortgage.LoanElements[0], "RepaymentMethod", result);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return "Only 'Capital and Interest' can be selected for Custom Build applications.";
            }
        }
    }
}
