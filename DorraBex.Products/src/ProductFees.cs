/*
 * Holds the fee amounts for one scheme code. All amounts start at zero, and only code in this
 * assembly can set them, since the constructor and every setter are internal.
 */
using System;

namespace DorraBex.Products
{
    public class ProductFees
    {
        private string schemeCode;
        private bool insurance;

        private decimal admin = 0.0M;
        private decimal arrangement = 0.0M;
        private decimal application = 0.0M;
        private decimal valuationCommission = 0.0M;
        /// <summary>
        /// Holds a percentage rather than an amount: ProductExtensions.ProductFee divides it by 100
        /// and applies the result to the loan amount.
        /// </summary>
        private decimal feePercentage = 0.0M;

        internal ProductFees(string schemeCode)
        {
            this.schemeCode = schemeCode;
        }

        public string SchemeCode
        {
            get { return schemeCode; }
        }

        public decimal Administration
        {
            get { return admin; }
            internal set { admin = value; }
        }

        public decimal Arrangement
        {
            get { return arrangement; }
            internal set { arrangement = value; }
        }

        public decimal Application
        {
            get { return application; }
            internal set { application = value; }
        }

        public decimal ValuationCommission
        {
            get { return valuationCommission; }
            internal set { valuationCommission = value; }
        }

        public decimal ProductFee
        {
            get { return feePercentage; }
            internal set { feePercentage = value; }
        }

        /// <summary>
        /// Backed by the insurance field, which stays false until an internal caller sets it.
        /// </summary>
        public Boolean AllowsInsuranceFee
        {
            get { return insurance; }
            internal set { insurance = value; }
        }
    }
}
