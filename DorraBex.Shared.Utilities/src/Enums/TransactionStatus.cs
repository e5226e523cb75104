/*
 * Lists transaction states as explicit int codes, each paired with a Description attribute giving
 * its display text.
 */
using System.ComponentModel;

namespace DorraBex.Shared.Utilities.Enums
{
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

        [Description("ERROR - click here")]
        Error = 3,

        [Description("Unknown")]
        Unknown = 4,

        // The stages of a product transfer's submission and illustration.
        [Description("Submission Pending")]
        SubmissionPending = 5,

        [Description("Submission Failed")]
        SubmittedFailed = 6,

        /// <summary>
        /// Shares the text Submitted with value 1, so display text alone cannot tell the two apart.
        /// </summary>
        [Description("Submitted")]
        SubmittedSuccess = 7,

        [Description("New Case")]
        SubmittedNewCase = 8,

        [Description("Illustration")]
        KFI = 9,

        [Description("Lost")]
        Lost = 10,

        [Description("Awaiting Permission To Submit")]
        AwaitingSecondarySubmitPermission = 11
    }
}
