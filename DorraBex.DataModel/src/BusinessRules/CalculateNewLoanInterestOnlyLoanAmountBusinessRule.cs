/*
 * Computes the interest-only loan amount for each mortgage of a new-loan model by reusing the
 * single-mortgage calculation. Loan element amounts and repayment methods across all mortgages are
 * the inputs.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateNewLoanInterestOnlyLoanAmountBusinessRule : BusinessRule<NewLoanDataModel>
    {
        public decimal?[] Amounts;
        public Enums.RepaymentMethod?[] RepaymentMethods;
        
        public CalculateNewLoanInterestOnlyLoanAmountBusinessRule(NewLoanDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            base.AddInput(() => Amounts, dm => dm.Mortgages.AnyInstance.LoanElements.AnyInstance.Amount);                 
            base.AddInput(() => RepaymentMethods, dm => dm.Mortgages.AnyInstance.LoanElements.AnyInstance.RepaymentMethod);
        }

        public override void ExecuteRule(NewLoanDataModel model)
        {
            foreach (var mortgage in model.Mortgages)
            {
                // Each mortgage's additional borrowing is counted too, because the shared
                // calculation appends it to the loan elements.
                CalculateInterestOnlyLoanAmountBusinessRule.Calculate(mortgage);
            }
        }
    }
}
