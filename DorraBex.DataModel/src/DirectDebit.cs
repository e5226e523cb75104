/*
 * Holds the bank account details for a direct debit as a child model object, with one backing
 * field per value and every setter passing through the inherited SetField together with a lambda
 * naming the property. Each property carries a LegacyXmlMappingProperty that ties it to a legacy
 * form control key, restricted to FormType.Faf and IllustrationType.BuyToLet, plus the Faf
 * attribute. Only AccountHolder, AccountNumber and SortCode add validation attributes; the code,
 * institution, branch, address lines and confirmation flag are mapped but not checked here.
 */
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel
{
    /// <summary>
    /// Direct debit bank details for a mortgage application. Each property maps to a field of the
    /// legacy form only for FormType.Faf with IllustrationType.BuyToLet.
    /// </summary>
    public class DirectDebit : ModelBase
    {
        /// <summary>
        /// The parent is handed straight to the ModelBase constructor and nothing else is set, so
        /// every property starts as null.
        /// </summary>
        public DirectDebit(ModelBase parent) : base(parent)
        {
        }

        private string _accountHolder;

        /// <summary>
        /// The mapping key is a dotted path under pnlAccountDetails. The character class allows
        /// letters, spaces, apostrophes, ampersands and hyphens, so "Smith &amp; O'Neil-Jones" (20
        /// characters) passes while "J. Smith" fails on the full stop. The pattern's * also matches
        /// an empty string, so the lower bound of one character comes from Length, with Mandatory
        /// alongside it.
        /// </summary>
        [LegacyXmlMappingProperty("pnlAccountDetails.tbDDAccountHolder", LegacyXmlDataNodeType.Text,
                   FormType.Faf, IllustrationType.BuyToLet)]
        [Faf]
        [Mandatory]
        [Length(1, 20)]
        [RegEx(@"^[A-Za-z '&-]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        public string AccountHolder
        {
            get { return _accountHolder; }
            set { SetField(ref _accountHolder, value, () => AccountHolder); }
        }

        private string _accountNumber;

        /// <summary>
        /// Digits only, one to ten of them: "12345678" is accepted, while "1234 5678" fails the
        /// pattern because of the space.
        /// </summary>
        [LegacyXmlMappingProperty("pnlAccountDetails.tbDDAccountNumber", LegacyXmlDataNodeType.Text,
                   FormType.Faf, IllustrationType.BuyToLet)]
        [Faf]
        [Mandatory]
        [Length(1, 10)]
        [RegEx(@"^[0-9]*$", "Incorrect format")]
        public string AccountNumber
        {
            get { return _accountNumber; }
            set { SetField(ref _accountNumber, value, () => AccountNumber); }
        }

        private string _sortCode;

        /// <summary>
        /// Length allows one to eight characters, but the anchored pattern only accepts three
        /// hyphen-separated pairs of digits, which is exactly eight characters, as in "12-34-56";
        /// "123456" fails even though it is short enough.
        /// </summary>
        [LegacyXmlMappingProperty("pnlAccountDetails.scDDSortCode", LegacyXmlDataNodeType.Text,
                   FormType.Faf, IllustrationType.BuyToLet)]
        [Faf]
        [Mandatory]
        [Length(1, 8)]
        [RegEx(@"^[0-9]{2}-[0-9]{2}-[0-9]{2}$", "Sort Code is invalid")]
        public string SortCode
        {
            get { return _sortCode; }
            set { SetField(ref _sortCode, value, () => SortCode); }
        }

        private string _accountCode;

        /// <summary>
        /// From here on the mapping keys are bare control names without the pnlAccountDetails
        /// prefix, and with no Mandatory, Length or RegEx attributes any string, including null, is
        /// held as given.
        /// </summary>
        [LegacyXmlMappingProperty("tbDDCAccCode", LegacyXmlDataNodeType.Text, FormType.Faf,
                   IllustrationType.BuyToLet)]
        [Faf]
        public string AccountCode
        {
            get { return _accountCode; }
            set { SetField(ref _accountCode, value, () => AccountCode); }
        }

        private string _institution;

        [LegacyXmlMappingProperty("tbDDCInstitution", LegacyXmlDataNodeType.Text, FormType.Faf,
                   IllustrationType.BuyToLet)]
        [Faf]
        public string Institution
        {
            get { return _institution; }
            set { SetField(ref _institution, value, () => Institution); }
        }

        private string _branch;

        [LegacyXmlMappingProperty("tbDDCBranch", LegacyXmlDataNodeType.Text, FormType.Faf,
                   IllustrationType.BuyToLet)]
        [Faf]
        public string Branch
        {
            get { return _branch; }
            set { SetField(ref _branch, value, () => Branch); }
        }

        private string _bankAddress1;

        /// <summary>
        /// The seven address lines are separate properties, each mapped to its own numbered control
        /// from tbDDCBankAddress1 to tbDDCBankAddress7.
        /// </summary>
        [LegacyXmlMappingProperty("tbDDCBankAddress1", LegacyXmlDataNodeType.Text, FormType.Faf,
                    IllustrationType.BuyToLet)]
        [Faf]
        public string BankAddress1
        {
            get { return _bankAddress1; }
            set { SetField(ref _bankAddress1, value, () => BankAddress1); }
        }

        private string _bankAddress2;

        [LegacyXmlMappingProperty("tbDDCBankAddress2", LegacyXmlDataNodeType.Text, FormType.Faf,
                    IllustrationType.BuyToLet)]
        [Faf]
        public string BankAddress2
        {
            get { return _bankAddress2; }
            set { SetField(ref _bankAddress2, value, () => BankAddress2); }
        }

        private string _bankAddress3;

        [LegacyXmlMappingProperty("tbDDCBankAddress3", LegacyXmlDataNodeType.Text, FormType.Faf,
                    IllustrationType.BuyToLet)]
        [Faf]
        public string BankAddress3
        {
            get { return _bankAddress3; }
            set { SetField(ref _bankAddress3, value, () => BankAddress3); }
        }

        private string _bankAddress4;

        [LegacyXmlMappingProperty("tbDDCBankAddress4", LegacyXmlDataNodeType.Text, FormType.Faf,
                    IllustrationType.BuyToLet)]
        [Faf]
        public string BankAddress4
        {
            get { return _bankAddress4; }
            set { SetField(ref _bankAddress4, value, () => BankAddress4); }
        }

        private string _bankAddress5;

        [LegacyXmlMappingProperty("tbDDCBankAddress5", LegacyXmlDataNodeType.Text, FormType.Faf,
                    IllustrationType.BuyToLet)]
        [Faf]
        public string BankAddress5
        {
            get { return _bankAddress5; }
            set { SetField(ref _bankAddress5, value, () => BankAddress5); }
        }

        private string _bankAddress6;

        [LegacyXmlMappingProperty("tbDDCBankAddress6", LegacyXmlDataNodeType.Text, FormType.Faf,
                    IllustrationType.BuyToLet)]
        [Faf]
        public string BankAddress6
        {
            get { return _bankAddress6; }
            set { SetField(ref _bankAddress6, value, () => BankAddress6); }
        }

        private string _bankAddress7;

        [LegacyXmlMappingProperty("tbDDCBankAddress7", LegacyXmlDataNodeType.Text, FormType.Faf,
                    IllustrationType.BuyToLet)]
        [Faf]
        public string BankAddress7
        {
            get { return _bankAddress7; }
            set { SetField(ref _bankAddress7, value, () => BankAddress7); }
        }

        /// <summary>
        /// Nullable, so having no value (null) stays distinct from an explicit false.
        /// </summary>
        private bool? _confirmed;

        [LegacyXmlMappingProperty("tbDDConfirmedDetails", LegacyXmlDataNodeType.Text, FormType.Faf,
                    IllustrationType.BuyToLet)]
        [Faf]
        public bool? Confirmed
        {
            get { return _confirmed; }
            set { SetField(ref _confirmed, value, () => Confirmed); }
        }
    }
}
