/*
 * Deposit sources, each with a display label through Description. Numbers run 1 to 6, then jump to
 * 9, 10 and 11, with Other at 99. So 0, 7 and 8 match no member.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum DepositSource
    {
        [Description("Equity from sale of current property")]
        EquityFromSaleOfCurrentProperty = 1,
        [Description("Applicant(s) own savings")]
        ApplicantsOwnSavings = 2,
        [Description("Builders Incentive Scheme")]
        BuildersIncentiveScheme = 3,
        [Description("Gift from Family")]
        GiftFromFamily = 4,
        /// <summary>
        /// PreviousPropertySale (5) and EquityFromSaleOfCurrentProperty (1) are distinct values
        /// with their own labels.
        /// </summary>
        [Description("Previous Property sale")]
        PreviousPropertySale = 5,
        [Description("Inheritance")]
        Inheritance = 6,
        [Description("DorraBex")]
        DorraBex = 9,
        [Description("Loan")]
        Loan = 10,
        [Description("HTB Equity Loan")]
        HtbEquityLoan = 11,
        [Description("Other")]
        Other = 99,
    }
}
