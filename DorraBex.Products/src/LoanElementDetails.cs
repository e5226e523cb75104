/*
 * Holds the limits for one loan element. LTVs are fractions, so the defaults of 1 and 0 allow the
 * full range until a reader narrows them.
 */
using System;

namespace DorraBex.Products
{
    public class LoanElementDetails
    {
        internal LoanElementDetails()
        {
            this.MaximumLtv = Decimal.One;
            this.MinimumLtv = Decimal.Zero;
        }

        public decimal MinimumLtv { get; internal set; }

        public decimal MaximumLtv { get; internal set; }

        public int MinimumLoanTerm { get; internal set; }

        public int MaximumLoanTerm { get; internal set; }

        public decimal MinimumLoanAmount { get; internal set; }

        public decimal MaximumLoanAmount { get; internal set; }
    }
}
