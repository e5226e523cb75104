/*
 * Builds a bank account for a locale from the details the user entered, passes it to
 * BankWizardWrapper for checking, and turns the status into a message for the user. The account
 * comes back through the ref parameter, filled in by the lookup on success. The caller then passes
 * that same account to GetResultMessage or GetSubmissionResultMessage. Only the UK locale is
 * handled. Any other locale, or a UK detail array whose length is not two, gives INVALID_DATA
 * without calling the service.
 */
using System;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class BankAccountModel
    {
        /// <summary>
        /// Private constructor: every member is static.
        /// </summary>
        private BankAccountModel()
        {
        }

        public static BankWizardResult GetBankAccountDetails(BankAccountLocale locale, string[] accountDetails, ref BankAccount account)
        {
            // The caller's reference is overwritten even when creation fails, so it is null after
            // an INVALID_DATA result from this step.
            account = CreateBankAccount(locale, accountDetails);
            
            if(account == null) return BankWizardResult.INVALID_DATA;

            return BankWizardWrapper.GetBankAccountDetails(locale, account);
        }

        private static BankAccount CreateBankAccount(BankAccountLocale locale, string[] accountDetails)
        {
            BankAccount bankAccount = null;
            switch (locale)
            {
                case BankAccountLocale.UK:
                    // User data is Sort Code and Account Number
                    bankAccount = CreateUKBankAccount(accountDetails);
                    break;
                default:
                    // Unsupported locales return null, which GetBankAccountDetails reports as
                    // INVALID_DATA.
                    return null;
            }

            return bankAccount;
        }

        private static BankAccount CreateUKBankAccount(string[] accountDetails)
        {
            BankAccount bankAccount = null;

            // Needs exactly two entries, passed in order to the UKBankAccount constructor. One,
            // three or zero entries give null.
            if (accountDetails.Length == 2)
            {
                bankAccount = new UKBankAccount(accountDetails[0], accountDetails[1]);
            }

            return bankAccount;
        }

        #region Messages

        /// <summary>
        /// Placeholders take the institution, the branch and the full address string, in that
        /// order.
        /// </summary>
        private static readonly string VALID_MESSAGE = "Please confirm your customer's bank details:\n {0}, {1} Branch.\n Contact Address: {2}.\n Click 'OK' to use these details OR 'Cancel' not to use these details.";
        private static readonly string INVALID_DATA_MESSAGE = "Sorry, the bank/building society details you have entered have not been found on our verification system, please check and retry.";
        private static readonly string ERROR_MESSAGE = "There was an error whilst checking your Bank Account Details, please try again.";
        private static readonly string NO_CONNECTION_MESSAGE = "You need to be connected to the internet to use this facility.";

        /// <summary>
        /// The S_ variants are used by GetSubmissionResultMessage, for checks made while the form
        /// is being submitted. Their wording tells the user what happens to the submission.
        /// </summary>
        private static readonly string S_VALID_MESSAGE = "Please confirm your customer's bank details:\n {0}, {1} Branch.\n Contact Address: {2}.\n Click 'OK' to use these details and submit the form OR 'Cancel' not to use these details and Cancel submission.";
        private static readonly string S_INVALID_DATA_MESSAGE = "Sorry, the bank/building society details you have entered have not been found on our verification system, please correct the details in the forms Direct Debit tab and try again.";
        private static readonly string S_ERROR_MESSAGE = "There was an error whilst checking your Bank Account Details, please try submitting the form again.";
        private static readonly string S_NO_CONNECTION_MESSAGE = "You need to be connected to the internet to use this facility.";
        #endregion

        /// <summary>
        /// Only VALID reads the account, so for VALID it must be non-null and filled in. A result
        /// with no case here returns an empty string.
        /// </summary>
        public static string GetResultMessage(BankWizardResult result, BankAccount account)
        {
            string message = String.Empty;
            
            switch(result)
            {
                case BankWizardResult.ERROR:
                    message = ERROR_MESSAGE;
                    break;
                case BankWizardResult.INVALID_DATA:
                    message = INVALID_DATA_MESSAGE;
                    break;
                case BankWizardResult.NO_CONNECTION:
                    message = NO_CONNECTION_MESSAGE;
                    break;
                case BankWizardResult.VALID :
                    message = String.Format(VALID_MESSAGE, account.Institution, account.Branch, account.Address);
                    break;
            }

            return message;
        }

        /// <summary>
        /// Same mapping as GetResultMessage but uses the submission wording. For VALID the account
        /// must again be non-null.
        /// </summary>
        public static string GetSubmissionResultMessage(BankWizardResult result, BankAccount account)
        {
            string message = String.Empty;

            switch (result)
            {
                case BankWizardResult.ERROR:
                    message = S_ERROR_MESSAGE;
                    break;
                case BankWizardResult.INVALID_DATA:
                    message = S_INVALID_DATA_MESSAGE;
                    break;
                case BankWizardResult.NO_CONNECTION:
                    message = S_NO_CONNECTION_MESSAGE;
                    break;
                case BankWizardResult.VALID:
                    message = String.Format(S_VALID_MESSAGE, account.Institution, account.Branch, account.Address);
                    break;
            }

            return message;
        }
    }
}
