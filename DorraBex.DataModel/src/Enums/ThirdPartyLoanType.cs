/*
 * Loan kinds, where only CreditCard carries Description text, so a description lookup finds none
 * for Secured or Unsecured.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum ThirdPartyLoanType
    {
        Secured = 1,
        Unsecured = 2,
        [Description("Credit Card")]
        CreditCard = 3
    }
}
