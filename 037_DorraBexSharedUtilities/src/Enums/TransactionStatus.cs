using System.ComponentModel;

namespace DorraBex.Shared.Utilities.Enums
{
    /// <summary>
    /// Values are explicit ints, so None is -1 and NotSubmitted is 0, the enum default.
    /// </summary>
    public enum TransactionStatus : int
    {
        [Description("None")]
        None = -1,

        [Description("Not Submitted")]
        NotSubmitted = 0,

        [Description("Submitted")]
        Submitted = 1,

        [Description("Complete")]
        Complete = 2,

        /// <summary>
        /// The caption asks the user to click, so the UI is expected to show error details.
        /// </summary>
        [Description("ERROR - click here")]
        Error = 3,

        [Description("Unknown")]
        Unknown = 4
    }
}
