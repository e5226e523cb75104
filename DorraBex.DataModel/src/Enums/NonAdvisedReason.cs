/*
 * Three non-advised reasons with labels. HighNetWorth is 0, so an unset value reads as high net
 * worth.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum NonAdvisedReason
    {
        [Description("High net worth")]
        HighNetWorth = 0,
        [Description("Mortgage professional")]
        MortgageProfessional = 1,
        [Description("Qualifying product transfer")]
        ProductTransfer = 2,
    }
}
