namespace DorraBex.DataModel.Enums
{
    using System;

    /// <summary>
    /// An enumeration defining the type of illustration being generated during the mortgage advice process.
    /// </summary>
    [Flags]
    public enum IllustrationType
    {
        /// <summary>
        /// Unknown is 0, so combining it with other flags adds nothing and it means no flag is set.
        /// </summary>
        Unknown = 0,
        Residential = 1,
        BuyToLet = 2,
        /// <summary>
        /// A product-match illustration: the retirement warning is not shown for it (Retirement).
        /// </summary>
        ProductMatch = 4,
        /// <summary>
        /// An interest-rate-cap illustration, with its own retirement payback text (product transfer).
        /// </summary>
        InterestRateCap = 8,
        /// <summary>
        /// Equity release: the regulator permissions check asks Mortgages permissions for it.
        /// </summary>
        EquityRelease = 16,
    }
}
