/*
 * Describes one product for callers. The scheme code and name are fixed at construction, and the
 * reader in this assembly fills the other properties through internal setters. WithdrawnDate alone
 * has a public setter. Static helpers format amounts and dates for display.
 */
using System.Collections.Generic;
using System.Linq;

namespace DorraBex.Products
{
    public class Product
    {
        private readonly string _name;

        private readonly string _schemeCode;

        /// <summary>
        /// EffectiveDate defaults to today and Range to Unknown. DataSetProductReader replaces both
        /// for every product it builds.
        /// </summary>
        internal Product(string schemeCode, string name)
        {
            _schemeCode = schemeCode;

            _name = name;

            this.EffectiveDate = System.DateTime.Today;
            this.Range = ProductRange.Unknown;
        }

        public string SchemeCode
        {
            get { return _schemeCode; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string TypeName { get; internal set; }

        public string GroupName { get; internal set; }

        public string Description { get; internal set; }

        public System.DateTime EffectiveDate { get; internal set; }

        public decimal HWCAmount { get; internal set; }

        public decimal ScottishHWCAmount { get; internal set; }

        public decimal CashbackAmount { get; internal set; }

        public bool IsResidential { get; internal set; }

        public bool IsBtl { get; internal set; }

        public bool IsEMI { get; internal set; }

        public bool IsRMPlus { get; internal set; }

        public bool IsFeeFree { get; internal set; }

        public bool IsHelpToBuy { get; internal set; }

        public bool IsCustomBuild { get; internal set; }

        public bool IsSharedOwnership { get; internal set; }

        public IsPortfolioLandlord IsPortfolioLandlord { get; internal set; }

        public ProductRange Range { get; internal set; }

        public ProductFees Fees { get; internal set; }

        /// <summary>
        /// Stays null when the source row had no withdrawn date, whether the column was null or
        /// empty.
        /// </summary>
        public System.DateTime? WithdrawnDate { get; set; }

        public LoanElementDetails SecuredDetails { get; internal set; }

        public LoanElementDetails UnsecuredDetails { get; internal set; }

        public ProductAvailability Availability { get; internal set; }

        /// <summary>
        /// Returns the first rate whose PeriodId is 1, or null if there is none. It needs
        /// InterestRates to have been set.
        /// </summary>
        public ProductInterestRate InitialInterestRate
        {
            get { return this.InterestRates.FirstOrDefault(rate => rate.PeriodId == 1); }
        }

        public List<ProductInterestRate> InterestRates { get; internal set; }

        public List<ProductErc> Erc { get; internal set; }

        public bool IsExclusive { get; internal set; }

        /// <summary>
        /// Formats a monetary value for display.
        /// </summary>
        /// <param name="amount">The value to format.</param>
        /// <returns></returns>
        public static string Format(decimal amount)
        {
            // Rounds to a whole number with no thousands separator. For example, 1234.6 gives
            // "1235".
            return amount.ToString("#0");
        }

        /// <summary>
        /// Formats a date for display.
        /// </summary>
        /// <param name="date">The date to format.</param>
        /// <returns></returns>
        public static string Format(System.DateTime date)
        {
            // Produces a two-digit day, the abbreviated month name from the current culture, and a
            // two-digit year, joined by hyphens.
            return date.ToString("dd-MMM-yy");
        }
    }
}
