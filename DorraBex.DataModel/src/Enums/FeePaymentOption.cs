/*
 * AddToLoan is 0, so an unset value reads as add to loan.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum FeePaymentOption
    {
        [Description("Add to loan")]
        AddToLoan = 0,
        [Description("Pay separately")]
        PaySeparately = 1,
    }
}
