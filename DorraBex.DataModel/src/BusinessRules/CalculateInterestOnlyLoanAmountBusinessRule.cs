/*
 * Computes a mortgage's interest-only loan amount as the total of loan element amounts, additional
 * borrowing included, whose repayment method is not capital and interest. The instance rule
 * delegates to a public static Calculate.
 */
using System.Linq;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;
using System.Collections.Generic;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateInterestOnlyLoanAmountBusinessRule : BusinessRule<Mortgage>
    {
        public decimal?[] Amounts;
        public RepaymentMethod?[] RepaymentMethods;

        public decimal? AdditionalBorrowingAmount;
        public RepaymentMethod? AdditionalBorrowingRepaymentMethod;

        public CalculateInterestOnlyLoanAmountBusinessRule(Mortgage mortgage)
            : base(mortgage)
        {
        }

        protected override void AddInputs()
        {
            base.AddInput(() => Amounts, m => m.LoanElements.AnyInstance.Amount);
            base.AddInput(() => RepaymentMethods, m => m.LoanElements.AnyInstance.RepaymentMethod);
            base.AddInput(() => AdditionalBorrowingAmount, m => m.AdditionalBorrowing.Amount);
            base.AddInput(() => AdditionalBorrowingRepaymentMethod, m => m.AdditionalBorrowing.RepaymentMethod);
        }

        public override void ExecuteRule(Mortgage mortgage)
        {
            Calculate(mortgage);
        }

        /// <summary>
        /// Being static, it needs no rule instance, and the new-loan interest-only rule calls it
        /// once per mortgage.
        /// </summary>
        public static void Calculate(Mortgage mortgage)
        {
            var loanElements = mortgage.LoanElements.ToList();
            loanElements.Add(mortgage.AdditionalBorrowing);

            // A null repayment method is treated as capital and interest, so that element is
            // excluded. Irrelevant or unset amounts are skipped, and an empty set sums to zero.
            // Example: elements of 100000 interest-only and 50000 capital and interest give
            // 100000.
            mortgage.InterestOnlyLoanAmount = loanElements
                .Where(le => le.IsRelevant(StringUtils.StringFrom.Expr(() => le.Amount)) && 
                            le.Amount.HasValue && 
                            le.RepaymentMethod.GetValueOrDefault(RepaymentMethod.CapitalAndInterest) != RepaymentMethod.CapitalAndInterest)
                .Sum(le => le.Amount.Value);
        }
    }
}
