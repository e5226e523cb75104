/*
 * Holds one applicant's self-employment details as a node in the ModelBase tree, for a product
 * transfer. Each property keeps its value in a private field and writes it through SetField,
 * passing an expression that names the property, so the base class knows which property changed.
 * The attributes carry the rules the validation and legacy XML layers read: the source field name
 * for each form type, whether a value is mandatory, and its length, pattern or range. The
 * constructor creates the nested AccountantAddress with this object as its parent, so the address
 * is there before any caller reads it.
 */
#region using

using System;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

#endregion

namespace DorraBex.DataModel.ProductTransfer
{
    public class SelfEmployment : ModelBase
    {
        /// <summary>
        /// The value-type fields are nullable, so an unanswered field stays null instead of falling
        /// back to the enum's default value, false or zero.
        /// </summary>
        private BasisOfTrading? _basisOfTrading;
        private string _registrationNumber;
        private bool? _selfAssessed;
        private string _accountantName;
        private AccountantAddress _accountantAddress;
        private string _accountantTelephoneNumber;
        private string _accountantEmailAddress;
        private DateTime? _yearEnd1;
        private DateTime? _yearEnd2;
        private int? _profitShare1;
        private int? _profitShare2;
       
        public SelfEmployment(ModelBase parent)
            : base(parent)
        {
            // The address is built eagerly with this object as its parent. The AccountantAddress
            // setter can still replace it later.
            this._accountantAddress = new AccountantAddress(this);
        }

        [LegacyXmlMappingProperty("cmbBasisOfTrading", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Unknown)]
        [LegacyXmlPadValueForTransform]
        [Mandatory]
        [Faf]
        [ProductTransfer]
        public BasisOfTrading? BasisOfTrading
        {
            get => this._basisOfTrading;
            // The cast turns the lambda into an expression tree rather than a delegate, so
            // SetField can read which property it names. A rename through refactoring tools also
            // updates the lambda.
            set => this.SetField(ref this._basisOfTrading, value, (Expression<Func<BasisOfTrading?>>)(() => this.BasisOfTrading));
        }

        /// <summary>
        /// The second pattern makes the whole value optional. Empty, 12345678 and AB12345678 pass,
        /// while A12345678 fails. It allows only uppercase letters, but the first pattern accepts
        /// lowercase ones. Any value that passes is at most 10 characters, well inside the 30 that
        /// Length allows.
        /// </summary>
        [LegacyXmlMappingProperty("tbRegistrationNumber", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Unknown)]
        [Faf]
        [ProductTransfer]
        [Length(0, 30)]
        [RegEx("[a-zA-Z0-9]*", //Characters must be alphanumeric
            "^(([A-Z]{2})?[0-9]{8})?$", //Optional characters AA. Then 8 Numerals 00000000
            "You must input your Registration number. Formatted (AA)XXXXXXXX. Where Where A= alpha (letter) and X= Numeric (number).")]
        [CapitaliseAllLetters]

        public string RegistrationNumber
        {
            get => this._registrationNumber;
            set => this.SetField(ref this._registrationNumber, value, (Expression<Func<string>>)(() => this.RegistrationNumber));
        }

        /// <summary>
        /// Unlike BasisOfTrading, this property has no ProductTransfer attribute.
        /// </summary>
        [LegacyXmlMappingProperty("yesNoSelfAssessed", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Unknown)]
        [Mandatory]
        [Faf]
        public bool? SelfAssessed
        {
            get => this._selfAssessed;
            set => this.SetField(ref this._selfAssessed, value, (Expression<Func<bool?>>)(() => this.SelfAssessed));
        }

        [LegacyXmlMappingProperty("grpAccountant.tbAccountantName", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Unknown)]
        [Mandatory]
        [Faf]
        [Length(0, 32)]
        public string AccountantName
        {
            get => this._accountantName;
            set => this.SetField(ref this._accountantName, value, (Expression<Func<string>>)(() => this.AccountantName));
        }

        [Faf]
        public AccountantAddress AccountantAddress
        {
            get => this._accountantAddress;
            set => this.SetField(ref this._accountantAddress, value, (Expression<Func<AccountantAddress>>)(() => this.AccountantAddress));
        }

        /// <summary>
        /// The pattern needs 1 to 10 digits, then an optional space, an optional hyphen, and 1 to 8
        /// more digits. For example, 01234 567890 matches as 01234, a space and 567890. A single
        /// digit fails because each group needs at least one digit. The property is not mandatory.
        /// </summary>
        [LegacyXmlMappingProperty("grpAccountant.tnAccountant", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Unknown)]
        [Faf]
        [Length(0, 30)]
        [RegEx("[0-9\\s\\-]+", "^[0-9]{1,10}\\s?-?[0-9]{1,8}$", "Accountant telephone number is invalid")]
        public string AccountantTelephoneNumber
        {
            get => this._accountantTelephoneNumber;
            set => this.SetField(ref this._accountantTelephoneNumber, value, (Expression<Func<string>>)(() => this.AccountantTelephoneNumber));
        }

        /// <summary>
        /// The local part must end with a word character or a hyphen, so a dot just before @ fails.
        /// After @, one run of word characters or hyphens comes first, then a dot, then letters,
        /// digits, hyphens or dots.
        /// </summary>
        [LegacyXmlMappingProperty("grpAccountant.tbEmailAddress", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Unknown)]
        [Mandatory]
        [Faf]
        [Length(0, 40)]
        [RegEx("[\\w\\.\\-@0-9a-zA-Z]+", "^[\\w\\.\\-]*[\\w\\-]+@[\\w\\-]+\\.[0-9a-zA-Z\\-\\.]+$", "Accountant email address is invalid")]
        public string AccountantEmailAddress
        {
            get => this._accountantEmailAddress;
            set => this.SetField(ref this._accountantEmailAddress, value, (Expression<Func<string>>)(() => this.AccountantEmailAddress));
        }

        /// <summary>
        /// The same value maps to dfShareDate12 on illustrations and to dfShareDate1 for
        /// FormType.Unknown.
        /// </summary>
        [LegacyXmlMappingProperty("dfShareDate12", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("dfShareDate1", LegacyXmlDataNodeType.Text, FormType.Unknown, IllustrationType.Unknown)]
        [Mandatory]
        [DateBeforeToday("The date must be before today")]
        public DateTime? YearEnd1
        {
            get => this._yearEnd1;
            set => this.SetField(ref this._yearEnd1, value, (Expression<Func<DateTime?>>)(() => this.YearEnd1));
        }

        /// <summary>
        /// Only Mandatory applies to this date; it has no DateBeforeToday check like YearEnd1.
        /// </summary>
        [LegacyXmlMappingProperty("dfShareDate22", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("dfShareDate2", LegacyXmlDataNodeType.Text, FormType.Unknown, IllustrationType.Unknown)]
        [Mandatory]
        public DateTime? YearEnd2
        {
            get => this._yearEnd2;
            set => this.SetField(ref this._yearEnd2, value, (Expression<Func<DateTime?>>)(() => this.YearEnd2));
        }

        /// <summary>
        /// Values are whole pounds, bounded by the Monetary nearest-pound constants. The property
        /// pairs with YearEnd1, as ProfitShare2 pairs with YearEnd2, through the matching 12/22 and
        /// 1/2 suffixes in the legacy field names.
        /// </summary>
        [LegacyXmlMappingProperty("tbShareAmount12", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("tbShareAmount1", LegacyXmlDataNodeType.Text, FormType.Unknown, IllustrationType.Unknown)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? ProfitShare1
        {
            get => this._profitShare1;
            set => this.SetField(ref this._profitShare1, value, (Expression<Func<int?>>)(() => this.ProfitShare1));
        }

        [LegacyXmlMappingProperty("tbShareAmount22", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("tbShareAmount2", LegacyXmlDataNodeType.Text, FormType.Unknown, IllustrationType.Unknown)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? ProfitShare2
        {
            get => this._profitShare2;
            set => this.SetField(ref this._profitShare2, value, (Expression<Func<int?>>)(() => this.ProfitShare2));
        }
    }
}
