/*
 * Registers the portfolio landlord flag as an input and the two loan element amounts as toggles,
 * then in SetValidation toggles the valid result of those amounts on the first loan element of
 * each mortgage, only where the mortgage reports that field as relevant. The model reaches the
 * base class through the constructor.
 */
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.ValidationRules
{
    public class PortfolioLandlordLoanToValueValidationRule : ToggleStateWorkaroundValidationRule<NewLoanDataModel>
    {
        public bool? IsPortfolioLandlord;

        public PortfolioLandlordLoanToValueValidationRule(NewLoanDataModel model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            base.AddInput(StringFrom.Expr(() => IsPortfolioLandlord), m => m.FinancialHistory.IsPortfolioLandlord);
        }

        protected override void AddOutputs()
        {
            base.AddToggle("AmountKfi", m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.AmountKfi);
            base.AddToggle("Amount", m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.Amount);
        }

        public override void SetValidation(NewLoanDataModel model)
        {
            foreach (var mortgage in model.Mortgages)
            {
                // Only the loan element at index 0 of each mortgage is visited here.
                var loanElement = mortgage.LoanElements[0];

                if (mortgage.IsRelevant(StringFrom.Expr(() => loanElement.AmountKfi)))
                {
                    ToggleValidResult(loanElement, StringFrom.Expr(() => loanElement.AmountKfi));
                }

                if (mortgage.IsRelevant(StringFrom.Expr(() => loanElement.Amount)))
                {
                    ToggleValidResult(loanElement, StringFrom.Expr(() => loanElement.Amount));
                }
            }
        }

        public override string ErrorMessage
        {
            // An empty message is returned.
            get { return string.Empty; }
        }
    }
}
