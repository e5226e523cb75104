/*
 * Holds user-facing message texts, nested under Messages so callers write
 * ApplicationStrings.Messages.Name. Texts whose names end in Format carry composite-format
 * placeholders that callers fill with string.Format, so their indices must stay in step with the
 * arguments passed. Texts that embed Environment.NewLine are read-only properties rather than
 * constants, because a const must be a compile-time value. The const texts are copied into calling
 * code at compile time, while the property texts are read when accessed.
 */
using System;

namespace DorraBex.ViewModels
{
    public static class ApplicationStrings
    {
        public static class Messages
        {
            /// <summary>
            /// The reference is the only argument, at {0}; string.Format throws a FormatException
            /// if a placeholder index is added beyond the arguments a caller supplies.
            /// </summary>
            public const string ServerReferenceErrorFormat = "The server returned an unexpected error, please contact DorraBex quoting reference '{0}' if the problem persists.";
            public const string GenericServerFailure = "There was a problem contacting DorraBex, please try again later.";
            /// <summary>
            /// Takes two arguments in order: {0} comes before the word case and {1} after it, so
            /// arguments A and B give "Are you sure you want to submit A case B?".
            /// </summary>
            public const string SubmissionConfirmFormat = "Are you sure you want to submit {0} case {1}?";
            public const string SubmissionThanksFormat = "Thank you for submitting your {0}.";
            public const string SubmissionInvalidFormVersion = "Form version is invalid, please open and review before submitting";
            public const string SubmissionInvalidForm = "This form is invalid. Only valid forms can be submitted.";
            public const string SubmissionNoRegulatorPermission = "The route selected in your application has had its FCA permissions changed; Please select another route.";
            public const string InvalidFormVersionFormat = "This form version is no longer supported. Please update your client to {0}, edit the form and re-submit.";
            public const string InvalidCasetrackVersionFormat = "This client version is no longer supported. Please update your client to {0}.";
            public const string KfiSubmissionFailedMessage = "We are currently unable to process this Illustration request. Please try again later.";
            public const string WithdrawnProductNoLongerAvailable = "Sorry, this offer was for a limited time only. Please choose a product from the table above.";
            public const string ProductQuotesFailed = "We have been unable to display monthly repayment amounts and overall cost information. If you wish to see this information you can generate a Illustration.";
            public const string ProductTransferOverpayment = "If your customer wishes to make an overpayment on their current mortgage before completing a product transfer please arrange for them to call us to make this before proceeding.";
            public const string LendingIntoRetirementPaybackWarningBtl = "If term extends into retirement, please confirm how applicant intends to pay";
            /// <summary>
            /// The prefix and the two suffixes are separate strings with no joining space, so code
            /// that combines the prefix with either suffix must add its own separator.
            /// </summary>
            public const string LendingIntoRetirementPaybackWarningPrefix = "Please note: Applicant is lending into retirement please refer to our lending criteria for further information. If the applicant is planning to retire in less than 10 years (or is less than 10 years away from the age of 67) we will assess affordability for this case on the lower of the current salary or retirement income.";
            public const string LendingIntoRetirementPaybackWarningEvidenceSuffix = "We will require evidence of the applicants current income and pension income.";
            public const string LendingIntoRetirementPaybackWarningConfirmHowSuffix = "Please confirm how the applicant intends to pay past retirement.";

            /// <summary>
            /// Unlike the const members, this value is returned by a property.
            /// </summary>
            public static string ImedPlatformNotFound => "The mortgage account number and/or primary customer surname you have provided does not match our records.";

            /// <summary>
            /// Both {0} placeholders become Environment.NewLine, so the two sentences are separated
            /// by a blank line; the text is rebuilt on every read.
            /// </summary>
            public static string ImedPlatformBlocked => string.Format("We need to hear from you, please call us to discuss this mortgage account.{0}{0}You will be taken to the case management grid once you select OK.", Environment.NewLine);

            /// <summary>
            /// The single {0} inserts one line break between the two sentences.
            /// </summary>
            public static string SubmissionNoInternet => string.Format("We are unable to identify your internet connection, please log out and back into BRITERIO.{0}You will then be able to submit your case from the case management grid.", Environment.NewLine);

            /// <summary>
            /// Two consecutive newlines leave a blank line before the second paragraph.
            /// </summary>
            public static string InterestOnlyAdvice => $"It may be in your customer's interest to change some or all of their loans to capital && interest.{Environment.NewLine}{Environment.NewLine}You can do this using this product transfer process; please continue with the application.";

            public const string DipCannotProgressIfYes = "If you answered yes to this question we will be unable to continue with this DIP.";
            public const string DipCannotProgressIfNo = "If you answered no to this question you will be unable to continue with this DIP.";
            public const string DipCannotProgressWithGuarantor = "You will be unable to proceed with this DIP if the application contains a guarantor.";
            public const string DipCannotProgressNonMainResidence = "You will be unable to proceed with this DIP if the property will not be the applicants' main residence.";

            public const string AppCannotProgressIfNo = "If you answered no to this question you will be unable to continue with this application.";
        }
    }
}
