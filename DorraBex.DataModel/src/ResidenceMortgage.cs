/*
 * Holds an applicant's existing mortgage as nullable fields, each written through the base
 * SetField with a selector that names the property. The attributes on each property supply the
 * rest: the legacy XML node it maps to for each form type and illustration type, the forms and
 * illustrations it is marked for, and the checks that apply, such as mandatory, length, integer
 * range, pattern and date after today. A mapping attribute that names no form type uses its node
 * for the other forms unless a LegacyXmlMappingIgnore excludes one. Integer amounts share the
 * Monetary bounds.
 */
using System;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    public class ResidenceMortgage : ModelBase
    {
        public ResidenceMortgage(ModelBase parent) : base(parent)
        {
        }

        /// <summary>
        /// Mapping is skipped for KFI, and for the other forms the enum is written as a Value node.
        /// Like MortgagePlans, it carries the pad-for-transform marker, but it has no form or
        /// illustration marker of its own.
        /// </summary>
        private MortgageLenders? _lender;
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("cmbExistingMortgageLenderName", LegacyXmlDataNodeType.Value)]
        [LegacyXmlPadValueForTransform]
        [Mandatory]
        public MortgageLenders? Lender
        {
            get => _lender;
            set => SetField(ref _lender, value, () => Lender);
        }

        private bool? _portExisting;
        /// <summary>
        /// The node differs by form. DIP uses the top-level node; FAF uses the node inside
        /// pnlMortgageDetailsConf, and only for the residential illustration.
        /// </summary>
        [Residential]
        [Dip]
        [Faf]
        [LegacyXmlMappingProperty("yesNoPortExistingMortgage", LegacyXmlDataNodeType.Value, FormType = FormType.Dip)]
        [LegacyXmlMappingProperty("pnlMortgageDetailsConf.yesNoPortExistingMortgage", LegacyXmlDataNodeType.Value, FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        [Mandatory]
        public bool? PortExisting
        {
            get => _portExisting;
            set => SetField(ref _portExisting, value, () => PortExisting);
        }

        private ApplicantOneOrBoth? _whoseMortgage;
        /// <summary>
        /// Same split as PortExisting, but with no illustration filter: the DIP node is top-level
        /// and the FAF node is inside pnlMortgageDetailsConf.
        /// </summary>
        [LegacyXmlMappingProperty("app1OrApp2CheckboxesWhoseMortgage", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlMortgageDetailsConf.app1OrApp2CheckboxesWhoseMortgage", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        public ApplicantOneOrBoth? WhoseMortgage
        {
            get => _whoseMortgage;
            set => SetField(ref _whoseMortgage, value, () => WhoseMortgage);
        }

        /// <summary>
        /// The anchored pattern needs three digits, then 5 or 6, then 0, then one of the listed
        /// uppercase letters, a hyphen and five digits. For example, 12350A-12345 matches,
        /// 12370A-12345 fails at the 7, and a lowercase letter passes the first character set but
        /// fails the anchored format.
        /// </summary>
        private string _dorraBexAccountNumber;
        [Dip]
        [Faf]
        [LegacyXmlMappingProperty("tbMortgageNRAccountNum", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlMortgageDetailsConf.tbMortgageNRAccountNum", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [RegEx("[adfjklntuwyADFJKLNTUWY0-9-_]+", @"^[0-9]{3}[56][0][ADFJKLNTUWY]-[0-9]{5}$", "Please specify an account number in the format nnnnnX-nnnnn")]
        public string DorraBexAccountNumber
        {
            get => _dorraBexAccountNumber;
            set => SetField(ref _dorraBexAccountNumber, value, () => DorraBexAccountNumber);
        }

        /// <summary>
        /// The FAF node is used only for the BuyToLet illustration, while the DIP node has no
        /// illustration filter.
        /// </summary>
        private string _dorraBexApplicationNumber;
        /// <summary>
        /// The anchored pattern and Length(8) both require exactly eight digits, such as 12345678.
        /// </summary>
        [Dip]
        [BuyToLet]
        [Faf]
        [LegacyXmlMappingProperty("txtMortgageApplicationNumber", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlMortgageDetailsConf.txtExistingMortgagrApplicationNumber", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.BuyToLet)]
        [RegEx(@"\d+", @"^[0-9]{8}$", "Please specify an 8 digit application number")]
        [Length(8)]
        public string DorraBexApplicationNumber
        {
            get => _dorraBexApplicationNumber;
            set => SetField(ref _dorraBexApplicationNumber, value, () => DorraBexApplicationNumber);
        }

        /// <summary>
        /// The anchored pattern ends in *, so on its own it would accept an empty string. The lower
        /// bound of Length(1, 12) is the rule that asks for at least one character.
        /// </summary>
        private string _lenderAccountNumber;
        /// <summary>
        /// This field is mapped only for FAF. It takes 1 to 12 characters from the listed set,
        /// spaces and punctuation included.
        /// </summary>
        [Faf]
        [LegacyXmlMappingProperty("tbExistingMortgageAccountNo", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [Length(1, 12)]
        [RegEx("[a-zA-Z0-9-' &/.@]+", @"^[a-zA-Z0-9-' &/.@]*$", "Incorrect format")]
        public string LenderAccountNumber
        {
            get => _lenderAccountNumber;
            set => SetField(ref _lenderAccountNumber, value, () => LenderAccountNumber);
        }

        private int? _balanceRemaining;
        /// <summary>
        /// KFI is excluded from mapping. With no form type given, the node applies to the other
        /// forms.
        /// </summary>
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("tbExistingMortgageBalance", LegacyXmlDataNodeType.Text)]
        [Dip]
        [Faf]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? BalanceRemaining
        {
            get => _balanceRemaining;
            set => SetField(ref _balanceRemaining, value, () => BalanceRemaining);
        }

        private RepaymentMethod? _repaymentMethod;
        /// <summary>
        /// Mapping is limited to the BuyToLet illustration, although the field is marked for DIP
        /// and FAF as well.
        /// </summary>
        [LegacyXmlMappingProperty("cmbExistingMortgageRepaymentMethod", LegacyXmlDataNodeType.Text, IllustrationType = IllustrationType.BuyToLet)]
        [BuyToLet]
        [Dip]
        [Faf]
        [Mandatory]
        public RepaymentMethod? RepaymentMethod
        {
            get => _repaymentMethod;
            set => SetField(ref _repaymentMethod, value, () => RepaymentMethod);
        }

        /// <summary>
        /// This is mapped for FAF only and has no illustration filter, so every FAF illustration
        /// uses tbEstValueOfProperty. The Monetary range bounds it.
        /// </summary>
        private int? _propertyValue;
        [Faf]
        [LegacyXmlMappingProperty("tbEstValueOfProperty", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? PropertyValue
        {
            get => _propertyValue;
            set => SetField(ref _propertyValue, value, () => PropertyValue);
        }

        /// <summary>
        /// MortgagePlans and Letting are both mapped only for FAF under the residential
        /// illustration, and both are mandatory.
        /// </summary>
        private MortgageOptions? _mortgagePlans;
        [Residential]
        [LegacyXmlMappingProperty("cmbExistingMortgagePlans", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlPadValueForTransform]
        [Faf]
        [Mandatory]
        public MortgageOptions? MortgagePlans
        {
            get => _mortgagePlans;
            set => SetField(ref _mortgagePlans, value, () => MortgagePlans);
        }

        private bool? _letting;
        [Residential]
        [LegacyXmlMappingProperty("ynLetExistingProperty", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [Faf]
        [Mandatory]
        public bool? Letting
        {
            get => _letting;
            set => SetField(ref _letting, value, () => Letting);
        }

        /// <summary>
        /// Mapping is skipped for KFI, and the node names no form type, so it is used for the
        /// residential illustration on the other forms.
        /// </summary>
        private int? _monthlyRepayment;
        [Residential]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("tbMonthlyRepayment", LegacyXmlDataNodeType.Text, IllustrationType = IllustrationType.Residential)]
        [Dip]
        [Faf]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? MonthlyRepayment
        {
            get => _monthlyRepayment;
            set => SetField(ref _monthlyRepayment, value, () => MonthlyRepayment);
        }

        /// <summary>
        /// This field has no form or illustration marker, and its node names no form type. It is
        /// mandatory, and its date rule's message asks for a date after today.
        /// </summary>
        private DateTime? _repaymentDate;
        [LegacyXmlMappingProperty("dfExistingMortgageRepaymentDate", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [DateAfterToday("The date must be after today")]
        public DateTime? RepaymentDate
        {
            get => _repaymentDate;
            set => SetField(ref _repaymentDate, value, () => RepaymentDate);
        }

        /// <summary>
        /// This field and KeepAsSecondResidence are booleans mapped as Text nodes, while
        /// PortExisting and Letting map their booleans as Value nodes.
        /// </summary>
        private bool? _willRepayPriorToLoanStart;
        [LegacyXmlMappingProperty("yesNoExistingMortgageLoanRepaid", LegacyXmlDataNodeType.Text)]
        [Dip]
        [Faf]
        [Mandatory]
        public bool? WillRepayPriorToLoanStart
        {
            get => _willRepayPriorToLoanStart;
            set => SetField(ref _willRepayPriorToLoanStart, value, () => WillRepayPriorToLoanStart);
        }

        private bool? _keepAsSecondResidence;
        [LegacyXmlMappingProperty("yesNoExistingMortgageKeepAsSecondResidence", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        public bool? KeepAsSecondResidence
        {
            get => _keepAsSecondResidence;
            set => SetField(ref _keepAsSecondResidence, value, () => KeepAsSecondResidence);

        }

        /// <summary>
        /// Like RepaymentDate and KeepAsSecondResidence, this field has no form or illustration
        /// marker, and its node names no form type. It is still mandatory and held to the Monetary
        /// range.
        /// </summary>
        private int? _marketValueRent;
        [LegacyXmlMappingProperty("tbExistingMortgageMarketValueRent", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? MarketValueRent
        {
            get => _marketValueRent;
            set => SetField(ref _marketValueRent, value, () => MarketValueRent);
        }

        /// <summary>
        /// The value takes from 1 to 180 characters of letters, digits, spaces and - ' &amp; . , £.
        /// For example, "Let to tenant, £650 pcm" matches both patterns, while any text containing
        /// "(" fails them.
        /// </summary>
        private string _occupierDetails;
        /// <summary>
        /// The FAF node is used only for the residential illustration.
        /// </summary>
        [LegacyXmlMappingProperty("txtExistingPropertyOccupierDetails", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Residential)]
        [Residential]
        [Faf]
        [Mandatory]
        [Length(1, 180)]
        [CapitaliseFirstLetter]
        [RegEx("[a-zA-Z0-9-' &\\.,£]+", @"^[a-zA-Z0-9-' &\.,£]*$", "Incorrect format")]
        public string OccupierDetails
        {
            get => _occupierDetails;
            set => SetField(ref _occupierDetails, value, () => OccupierDetails);
        }
    }
}
