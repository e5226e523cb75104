/*
 * Checks, for each new-loan mortgage, that the total of deposits and loan equals the property's
 * purchase cost. SetValidation visits every mortgage in the model, and SetMortgageValidation works
 * out a single pass or fail value. That value is then recorded on every deposit amount and on the
 * first loan element amount, so a mismatch is flagged on all of those fields together. The message
 * is worded as a warning.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Utilities;

namespace DorraBex.DataModel.ValidationRules
{
    public class DepositAndSecuredLoanValidationRule : ValidationRuleWorkaround<NewLoanDataModel>
    {
        public decimal?[] TotalDepositAmount;

        public decimal?[] TotalDepositAndLoanAmount;

        public decimal?[] Amount;

        public decimal?[] PurchaseCost;

        public MortgageType?[] MortgageType;

        public DepositAndSecuredLoanValidationRule(NewLoanDataModel model) : base(model) { }

        protected override void AddInputs()
        {
            AddInput<decimal?>("TotalDepositAmount", m => m.Mortgages.AnyInstance.TotalDepositAmount);
            AddInput<decimal?>("TotalDepositAndLoanAmount", m => m.Mortgages.AnyInstance.TotalDepositAndLoanAmount);
            AddInput<decimal?>("Amount", m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.Amount);
            AddInput<decimal?>("PurchaseCost", m => m.Mortgages.AnyInstance.Property.PurchaseCost);
            AddInput<DorraBex.DataModel.Enums.MortgageType?>("MortgageType", m => m.Mortgages.AnyInstance.MortgageType);
        }

        protected override void AddOutputs()
        {
            AddOutput<decimal?>("DepositAmounts", m => m.Mortgages.AnyInstance.Deposits.AnyInstance.Amount);
            AddOutput<decimal?>("Amount", m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.Amount);
        }

        public override string ErrorMessage
        {
            get
            {
              return "Warning: Deposit and Secured loan amount should equal the Purchase Price";
            }
        }

        public override void SetValidation(NewLoanDataModel model)
        {
            foreach (var mortgage in model.Mortgages)
            {
                // Each mortgage is checked on its own, so a mismatch on one mortgage does not
                // affect the results of another.
                SetMortgageValidation(mortgage);
            }
        }

        private void SetMortgageValidation(Mortgage mortgage)
        {
            PropertyDetails property = mortgage.Property;

            // The default is true, so mortgages that are not new loans, and new loans with no
            // purchase cost, always pass.
            bool propertyValidation = true;
            if (mortgage.MortgageType == DorraBex.DataModel.Enums.MortgageType.NewLoan)
            {
                if (property.PurchaseCost.HasValue)
                    propertyValidation = mortgage.TotalDepositAndLoanAmount.GetValueOrDefault() == property.PurchaseCost;
            }

            // A mortgage with no deposits records nothing here, and the result then appears only
            // on the loan element.
            foreach (var deposit in mortgage.Deposits)
                SetResult(deposit, "Amount", propertyValidation);

            // Only the first loan element receives the result, which requires each mortgage to
            // have at least one.
            var loanElement = mortgage.LoanElements[0];
            SetResult(loanElement, "Amount", propertyValidation);
        }
    }
}
