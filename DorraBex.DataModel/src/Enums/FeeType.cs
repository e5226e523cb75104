/*
 * Fee types with labels through Description. Application is 0, so a default value reads as an
 * application fee.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum FeeType
    {
        [Description("Application fee")]
        Application = 0,
        [Description("Valuation fee")]
        Valuation = 1,
        [Description("Product fee")]
        Product = 2,
        /// <summary>
        /// Erc shows as Early Repayment Charge.
        /// </summary>
        [Description("Early Repayment Charge")]
        Erc = 3,
        [Description("Interest only conversion fee")]
        InterestOnlyConversion = 4,
    }
}
