/*
 * Reasons for borrowing, each with display text.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum BorrowingPurpose
    {
        [Description("Home improvements (BTL)")]
        HomeImprovementsBtl = 34,

        [Description("Home improvements (Residential)")]
        HomeImprovementsResi = 35,

        [Description("Personal Debt Consolidation")]
        DebtConsolidation = 36,

        [Description("Purchase 2nd residential")]
        Purchase2ndResi = 37,

        /// <summary>
        /// Numbers are set explicitly and are not in declaration order. This member is 42, while
        /// the later PurchaseOtherBtl is 38, so any numeric use of a value sees these numbers
        /// rather than its position.
        /// </summary>
        [Description("Purchase new residential")]
        PurchaseNewResi = 42,

        [Description("Purchase/Redeem other BTL")]
        PurchaseOtherBtl = 38,

        [Description("Personal Use / Lifestyle (Car/Holiday/Wedding)")]
        PersonalUse = 39,

        [Description("Buy F'hold/Long Lease/Land/Garage")]
        BuyFreehold = 40
    }
}
