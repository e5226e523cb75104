/*
 * Flags enum of form types with display text in Description attributes; each value is a separate
 * bit, so Dip | Faf gives 6.
 */
using System.ComponentModel;

namespace DorraBex.Shared.Utilities.Enums
{
    using System;

    [Flags]
    public enum FormType
    {
        [Description("Unknown")]
        Unknown = 0,

        [Description("Illustration")]
        Kfi = 1,

        [Description("DIP")]
		Dip = 2,
        
        [Description("FAF")]
		Faf = 4,

        [Description("Mortgage Review")]
        MortgageReview = 16,

    }
}
