/*
 * Works out a loan-to-value ratio as a decimal fraction, either from a mortgage or from a raw loan
 * amount and property value. The mortgage overload adds any fees charged onto the loan to the
 * secured amount. It then hands the result to the two-value overload, which rounds to five decimal
 * places unless a caller passes its own precision.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessLogic
{
    public static class LoanToValue
    {
        private const int ProductTransferRoundingDp = 5;

        public static decimal? Calculate(Mortgage mortgage)
        {
            if (mortgage == null)
            {
                throw new ArgumentNullException(StringFrom.Expr(() => mortgage), "Unable to calculate LTV with a null mortgage");
            }

            // Returns null when the secured amount or the property value is missing. A missing
            // fees total counts as zero.
            return mortgage.SecuredLoanAmount.HasValue && mortgage.Property.PropertyValue.HasValue
                           ? Calculate(mortgage.SecuredLoanAmount.Value + (mortgage.Fees.TotalChargesToAddToLoan.GetValueOrDefault()), mortgage.Property.PropertyValue.Value)
                           : default(decimal?);
        }

        public static decimal Calculate(decimal loanAmount, decimal propertyValue)
        {
            return Calculate(loanAmount, propertyValue, ProductTransferRoundingDp);
        }

        public static decimal Calculate(decimal loanAmount, decimal propertyValue, int roundingDp)
        {
            if (loanAmount < decimal.Zero)
            {
                throw new ArgumentException("Unable to calculate LTV with a loan amount below zero", StringFrom.Expr(() => loanAmount));
            }
            if (propertyValue < decimal.Zero)
            {
                throw new ArgumentException("Unable to calculate LTV with a property value below zero", StringFrom.Expr(() => propertyValue));
            }

            // A zero property value returns zero rather than dividing by zero. For example, 100000
            // / 300000 gives 0.333333…, which rounds to 0.33333 at five places.
            return propertyValue == decimal.Zero ? decimal.Zero : Math.Round(
                loanAmount / propertyValue, roundingDp, MidpointRounding.AwayFromZero);
        }
    }
}
