/*
 * Loan purposes with labels through Description, numbered 1 to 10. Two later members repeat
 * earlier labels, so a label alone cannot tell which member of the pair was chosen.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum LoanPurpose
    {
        [Description("Next time buyer / Non First House Purchase")]
        NextTimeBuyer = 1,
        [Description("First Time buyer")]
        FirstTimeBuyer = 2,
        [Description("Right to Buy / Ministry of Def. / Family Purc.")]
        RightToBuy = 3,
        [Description("Replace existing mortgage")]
        ReplaceExistingMortgage = 4,
        [Description("Home improvements")]
        HomeImprovements = 5,
        [Description("Capital raising")]
        CapitalRaising = 6,
        [Description("Debt Consolidation")]
        DebtConsolidation = 7,
        [Description("Home Improvements and Debt Consolidation")]
        HomeImprovementsAndDebtConsolidation = 8,

        /// <summary>
        /// NextTimeBuyer2 (9) shows the same label as NextTimeBuyer (1), yet the two compare
        /// unequal.
        /// </summary>
        [Description("Next time buyer / Non First House Purchase")]
        NextTimeBuyer2 = 9,
        /// <summary>
        /// RightToBuy2 (10) likewise shares its label with RightToBuy (3).
        /// </summary>
        [Description("Right to Buy / Ministry of Def. / Family Purc.")]
        RightToBuy2 = 10,
    }
}
