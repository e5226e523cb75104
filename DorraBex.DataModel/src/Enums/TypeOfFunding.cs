/*
 * Sources of funds with display text, using values 1 to 12 without gaps.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum TypeOfFunding
    {
        [Description("Salary/Pension")]
        SalaryPension = 1,
        [Description("Rental income")]
        RentalIncome = 2,
        [Description("Transfers from other accounts in your name")]
        Transfers = 3,
        [Description("Family/Gift")]
        FamilyGift = 4,
        [Description("Inheritance")]
        Inheritance = 5,
        [Description("Current savings")]
        CurrentSavings = 6,
        [Description("Sale of property")]
        SaleOfProperty = 7,
        [Description("Investment income")]
        InvestmentIncome = 8,
        [Description("Gambling/Lottery win")]
        GamblingLotteryWin = 9,
        [Description("Benefits")]
        Benefits = 10,
        [Description("Student Loan/Grant")]
        StudentLoanGrant = 11,
        /// <summary>
        /// Several texts repeat those of SourceOfIncome, such as Benefits, Investment income and
        /// Other, but the numbers differ. For example, Benefits is 10 here and 5 there, so members
        /// of the two enums do not convert by value.
        /// </summary>
        [Description("Other")]
        Other = 12
    }
}
