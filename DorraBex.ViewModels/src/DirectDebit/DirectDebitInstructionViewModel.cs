/*
 * Binds a direct-debit instruction form to a DirectDebit model. Three passthrough fields (account
 * holder, account number and sort code) write straight to the model and clear its Confirmed flag.
 * A bank search command checks the account number and sort code, runs a bank lookup and copies the
 * returned bank details into the model. Editing either lookup key wipes the copied details. The
 * sub-tab's relevance and error state are the union over the three fields, and three static RTF
 * texts are exposed for display.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.DirectDebit
{
    public class DirectDebitInstructionViewModel : SubTabViewModelBase
    {
        private readonly DorraBex.DataModel.DirectDebit _directDebit;

        /// <summary>
        /// Fixed RTF fragments shown on the form, exposed through the static Instruction, Address
        /// and Originator properties.
        /// </summary>
        const string _instruction = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Microsoft Sans Serif;}{\f1\fswiss\fcharset0 Arial;}}
{\*\generator Msftedit 5.41.15.1507;}\viewkind4\uc1\pard\b\f0\fs16 Instruction to your Bank/Building Society:\b0\par
Please pay Example Lending (a trading name of Sample Bank PLC) Direct Debits from the account detailed in this instruction subject to the safeguards assured by the Direct Debit Guarantee.
I understand that this instruction may remain with Example Lending and, if so, details will be passed electronically to my bank/building society.\par
\par 
\b PLEASE NOTE: \b0 Banks and building societies may not accept Direct Debit instructions for some types of account.\f1\fs20\par }";
        const string _address = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fcharset0 Arial;}}
{\*\generator Msftedit 5.41.15.1507;}\viewkind4\uc1\pard\b\f0\fs16 Example Lending\par
Example House\par
Sample Road\par
Example Town\par
EX1 1AA\b0\fs20\par
}";
        const string _originator = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fcharset0 Arial;}}
{\*\generator Msftedit 5.41.15.1507;}\viewkind4\uc1\pard\b\f0\fs16 Instruction to your Bank or Building Society to pay by Direct Debit\par
\par
Originator's ID No: 000000\b0\fs20\par
}";


        public ICommand BankSearch { get; protected set; }

        public DirectDebitInstructionViewModel(DorraBex.DataModel.DirectDebit directDebit)
            : base(directDebit)
        {
            _directDebit = directDebit;
            // Only the execute action is passed; the input is checked inside DoBankSearch.
            BankSearch = new DelegateCommand(x => DoBankSearch());
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        public override bool HasRelevance
        {
            // The tab counts as relevant when any one of the three fields is relevant.
            get { return _directDebit.IsRelevant(StringUtils.StringFrom.Expr(() => _directDebit.AccountHolder))
                         || _directDebit.IsRelevant(StringUtils.StringFrom.Expr(() => _directDebit.AccountNumber)) 
                         || _directDebit.IsRelevant(StringUtils.StringFrom.Expr(() => _directDebit.SortCode)); }
        }

        public override bool HasErrors
        {
            get
            {
                // An error on any single field marks the whole tab as having errors.
                return  (_directDebit.HasError(StringUtils.StringFrom.Expr(() => _directDebit.AccountHolder))
                         || _directDebit.HasError(StringUtils.StringFrom.Expr(() => _directDebit.AccountNumber))
                         || _directDebit.HasError(StringUtils.StringFrom.Expr(() => _directDebit.SortCode)));
            }
        }

        public void DoBankSearch()
        {
            // Both keys must be free of validation errors before any lookup runs; otherwise the
            // user is asked to finish entering them.
            if (_directDebit.GetErrors("AccountNumber").IsEmpty() && _directDebit.GetErrors("SortCode").IsEmpty())
            {
                BankAccount account = null;
                // Passes the current view-model values, which read through to the model, and
                // receives the matched account through the ref argument; the result code and the
                // account together build the message text.
                var result = BankAccountModel.GetBankAccountDetails(BankAccountLocale.UK, new[]
                                    {AccountNumber, SortCode}, ref account);
                var message = BankAccountModel.GetResultMessage(result, account);
                switch(result)
                {
                    // A valid result updates the model only if the user confirms with OK; Cancel
                    // leaves the stored details unchanged.
                    case BankWizardResult.VALID:
                        if (BriterioMessageBox.Show(message, "BRITERIO - Bank Details Search", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            ProcessValidBankDetails(account);
                        }
                        break;
                    // These failures only show the message; result values not listed here show
                    // nothing and change nothing.
                    case BankWizardResult.INVALID_DATA:
                    case BankWizardResult.ERROR:
                    case BankWizardResult.NO_CONNECTION:
                        BriterioMessageBox.Show(message, "BRITERIO - Bank Details Search", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                }
            }
            else
            {
                BriterioMessageBox.Show("Please ensure that the account number and sort code have been entered fully", "BRITERIO - Bank Details Search", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }                        
        }

        void ProcessValidBankDetails(BankAccount account)
        {
            // Each lookup field is overwritten, so values from an earlier search do not linger.
            _directDebit.AccountCode = account.AccountCode.ToString();
            _directDebit.Institution = account.Institution;
            _directDebit.Branch = account.Branch;

            var addressArray = account.GetAddressArray();

            _directDebit.BankAddress1 = addressArray.Count > 0 ? addressArray[0] as string : string.Empty;
            _directDebit.BankAddress2 = addressArray.Count > 1 ? addressArray[1] as string : string.Empty;
            _directDebit.BankAddress3 = addressArray.Count > 2 ? addressArray[2] as string : string.Empty;
            _directDebit.BankAddress4 = addressArray.Count > 3 ? addressArray[3] as string : string.Empty;
            _directDebit.BankAddress5 = addressArray.Count > 4 ? addressArray[4] as string : string.Empty;
            _directDebit.BankAddress6 = addressArray.Count > 5 ? addressArray[5] as string : string.Empty;
            _directDebit.BankAddress7 = addressArray.Count > 6 ? addressArray[6] as string : string.Empty;   
        }

        void ClearBankAccountDetails()
        {
            // Empties every field that ProcessValidBankDetails fills, so new keys are not left
            // beside details from an earlier search.
            _directDebit.AccountCode = string.Empty;
            _directDebit.Institution = string.Empty;
            _directDebit.Branch = string.Empty;

            _directDebit.BankAddress1 = string.Empty;
            _directDebit.BankAddress2 = string.Empty;
            _directDebit.BankAddress3 = string.Empty;
            _directDebit.BankAddress4 = string.Empty;
            _directDebit.BankAddress5 = string.Empty;
            _directDebit.BankAddress6 = string.Empty;
            _directDebit.BankAddress7 = string.Empty;
        }
        
        [Label("Name(s) of Account Holder(s)")]
        [Passthrough]
        public string AccountHolder
        {
            get { return _directDebit.AccountHolder; }
            set
            {
                _directDebit.AccountHolder = value;
                // Any edit marks the instruction as unconfirmed; the holder name is not a lookup
                // key, so the bank details are kept.
                _directDebit.Confirmed = false;
            }
        }
        public bool AccountHolderVisible
        {
            // Visibility follows the model's relevance for this field.
            get { return _directDebit.IsRelevant("AccountHolder"); }
        }

        [Label("Bank/Building Society Account Number")]
        [Passthrough]
        public string AccountNumber
        {
            get { return _directDebit.AccountNumber; }
            set
            {
                // The account number is a lookup key: changing it unconfirms the instruction and
                // clears the looked-up bank details.
                _directDebit.AccountNumber = value;
                _directDebit.Confirmed = false;
                ClearBankAccountDetails();
            }
        }
        public bool AccountNumberVisible
        {
            get { return _directDebit.IsRelevant("AccountNumber"); }
        }

        [Label("Branch Sort code")]
        [Passthrough]
        public string SortCode
        {
            get { return _directDebit.SortCode; }
            set
            {
                // Same reset as AccountNumber, because the sort code is the other lookup key.
                _directDebit.SortCode = value;
                _directDebit.Confirmed = false;
                ClearBankAccountDetails();
            }
        }
        public bool SortCodeVisible
        {
            get { return _directDebit.IsRelevant("SortCode"); }
        }

        public static string Instruction
        {
            get { return _instruction; }
        }
        public static string Address
        {
            get { return _address; }
        }
        public static string Originator
        {
            get { return _originator; }
        }
    }

    /// <summary>
    /// A subclass with no constructor parameters that builds the view model over a new DirectDebit
    /// created with a null argument.
    /// </summary>
    public class DirectDebitInstructionViewModelDebug : DirectDebitInstructionViewModel
    {
        public DirectDebitInstructionViewModelDebug() : base(new DataModel.DirectDebit(null)){}
    }
}
