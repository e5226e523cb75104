/*
 * Warns the user when the monthly rental income entered falls short of a minimum derived from the
 * loan's monthly interest. Validate does nothing unless the loan amount, rate and income text are
 * all present. Otherwise it computes the minimum, rounds it to pence, and shows any shortfall in a
 * message box.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
    public class CheckMonthlyRentalIncomeShortfall
    {
        public static void Validate(decimal? securedLoanAmount, decimal? productInterestRate, string monthlyRentalIncomeControlText )
        {
            if (securedLoanAmount.HasValue && monthlyRentalIncomeControlText.Length > 0 && productInterestRate.HasValue)
            {   
                var minMonthlyRentalIncome = CalculateMinMonthlyRentalIncome(securedLoanAmount.GetValueOrDefault(0), productInterestRate.GetValueOrDefault(0));
                // Income text that does not convert falls back to 0, which yields a shortfall
                // equal to the whole minimum.
                var indicatedMonthlyRentalIncome = Utils.ConvertToDecimal(monthlyRentalIncomeControlText, 0);

                // Both the minimum and the shortfall are rounded to two places, so the comparison
                // and the displayed amount work in pence.
                minMonthlyRentalIncome = Math.Round(minMonthlyRentalIncome, 2);

                if (indicatedMonthlyRentalIncome < minMonthlyRentalIncome)
                {
                    var shortFallAmount = Math.Round(minMonthlyRentalIncome - indicatedMonthlyRentalIncome, 2);

                    const string message = "There is a shortfall of £{0:N2} " +
                        "between the indicated rental monthly income " +
                            "and the monthly repayments on the loan requested. " +
                            "Shortfalls may be referred to a DorraBex underwriter. " +
                            "Alternatively, please lower the loan amount.";

                    var messageToDisplay = string.Format(message, shortFallAmount);

                    BriterioMessageBox.Show(messageToDisplay, "DorraBex Online", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// The minimum is the interest-only monthly payment scaled by a system percentage. A loan
        /// of 120000 at 5 gives 500 per month, and a parameter of 125 gives 625, so an income of
        /// 600 shows a shortfall of £25.00.
        /// </summary>
        private static decimal CalculateMinMonthlyRentalIncome(decimal securedLoanAmount, decimal productInterestRate)
        {
            var interestRateAsPercentage = productInterestRate / 100;

            var minMonthlyMortgagePayment = securedLoanAmount * interestRateAsPercentage / 12;

            var incomePercentageRequirement = Convert.ToDecimal(ReferenceDataManager.ObsoleteGetSystemParameter("BTL_PERCENTAGE_OF_MONTHLY_MORTGAGE_PAYMENT")) / 100;

            return minMonthlyMortgagePayment * incomePercentageRequirement;
        }
    }
}
