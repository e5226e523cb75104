/*
 * Lists the kinds of mortgage valuation, each carrying its display text in a Description
 * attribute.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum ValuationType
    {
        [Description("Mortgage Valuation Report")]
        MortgageValuationReport = 1,

        /// <summary>
        /// The numbering skips 2 and 3, so values are not contiguous.
        /// </summary>
        [Description("Valuation already carried out (Scotland only)")]
        ValuationAlreadyCarriedOut = 4,

        [Description("Custom Build Valuation")]
        CustomBuildValuation = 5,
    }
}
