/*
 * NewLoan is 1 and Remortgage is 2. A default 0 names neither.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum MortgageType
    {
        [Description("New Loan")]
        NewLoan = 1,
        [Description("Remortgage")]
        Remortgage = 2,
    }
}
