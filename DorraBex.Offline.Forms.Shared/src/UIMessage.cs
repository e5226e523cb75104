/*
 * Keys for messages about registration, passwords, emails, names, mandatory fields and list
 * selection, and about lump sums; Empty is zero and so the default.
 */
namespace DorraBex.Offline.Forms.Shared
{
    public enum UIMessage
    {
        Empty,
        PasswordTooShort,
        AdminAlreadyAssociated,
        NROIDDoesntExist,
        ProblemGettingRALDAROUserDetails,
        InvalidEmailWarning,
        PasswordContentError,
        PasswordConfirmationError,
        MandatoryField,
        OnlyAdminsCanRegisterAsAdmins,
        InvalidName,
        NameTooShort,
        MustSelectListItem,

        /// <summary>
        /// Lump-sum messages: maximums for cash reserve and non-cash reserve, the amount, and the
        /// total requested.
        /// </summary>
        CashReserveMaximumLumpSum,
        NonCashReserveMaximumLumpSum,
        LumpSumAmount,
        TotalLumpSumRequested,

        /// <summary>
        /// Messages of the registration, change details and user rights screens.
        /// </summary>
        InvalidEmailMessage,
        PasswordMismatch,
        InvalidEmailAddress,
        InvalidEMailForm
    }
}
