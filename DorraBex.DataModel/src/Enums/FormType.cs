using System;
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    /// <summary>
    /// Values are powers of two so several form types can be combined; 8 is unused, and KfiT7 (32)
    /// has the same label as Kfi. Unknown (0) is no form type.
    /// </summary>
    [Flags]
    public enum FormType
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Illustration")]
        Kfi = 1,
        [Description("Decision in Principle")]
        Dip = 2,
        [Description("Full Application")]
        Faf = 4,
        [Description("Product Transfer")]
        ProductTransfer = 16,
        [Description("Illustration")]
        KfiT7 = 32,
        /// <summary>
        /// A build (self-build) form: its staged payments ask for the land and the build stages.
        /// </summary>
        [Description("Build")]
        Build = 64,
        /// <summary>
        /// The loan counterpart of KfiT7 in the saved product-transfer cases (CombinedCaseStorage).
        /// </summary>
        [Description("SwVcs Loan")]
        SwVcsLoan = 128
    }
}
