/*
 * Income sources with display text. Values 1 to 7 run without gaps, with Other as the last, and 0
 * names no member.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum SourceOfIncome
    {
        [Description("Salary")]
        Salary = 1,
        [Description("Pension")]
        Pension = 2,
        [Description("Investment income")]
        InvestmentIncome = 3,
        [Description("Gambling/Lottery win")]
        GamblingLotteryWin = 4,
        [Description("Benefits")]
        Benefits = 5,
        [Description("Student Loan/Grant")]
        StudentLoanGrant = 6,
        [Description("Other")]
        Other = 7
    }
}
