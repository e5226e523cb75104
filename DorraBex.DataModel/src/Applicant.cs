/*
 * Defines an applicant model and a single arrears record model. Each property keeps a private
 * backing field, and every write goes through SetField, which receives the field by reference and
 * an expression naming the property. Attributes on each property tag it with form markers and give
 * its legacy XML key for each form type, along with validation limits such as lengths, regular
 * expressions and integer ranges. The Applicant constructor creates every child model with the
 * applicant as parent, so those properties hold instances as soon as construction ends. HasErrors
 * combines the base result with the Retirement child's result. Arrear derives from
 * ModelCollectionItem and follows the same field-and-SetField pattern.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    /// <summary>
    /// The Applicant base model
    /// </summary>
    [LegacyXmlMappingModelBase("applicant")]
    public class Applicant : Person
    {
        #region Private Fields

        /// <summary>
        /// Nullable Boolean and Int32 fields stay null until set, so an unanswered yes/no question
        /// stays distinct from an answered false.
        /// </summary>
        private string _nationalInsuranceNumber;
        private string _homeTelephoneNumber;
        private string _mobileTelephoneNumber;
        private string _workTelephoneNumber;
        private string _emailAddress;
        private Boolean? _noCommunications;
        private Boolean? _confirmedMiddleNames;
        /// <summary>
        /// The child model fields below are filled by the constructor rather than left null.
        /// </summary>
        private Retirement _retirement;
        private ModelCollection<EmploymentDetails> _employments;
        private Boolean? _isGuarantor;
        private Int32? _income;
        private Residence _residence;
        private ResidenceOptional _residenceOptional;
        private Boolean? _haveExistingMortgage;
        private SourceOfIncome? _mainSourceOfIncome;
        private string _mainSourceOfIncomeDetails;
        private ResidenceMortgage _currentResidenceMortgage;
        private CountryAssociations _countryAssociations;
        
        
        #endregion

        #region Constructors
        /// <summary>
        /// Standard Constructor
        /// </summary>
        public Applicant(ModelBase parent)
            : base(parent)
        {
            // The collection is built through CreateAndPopulate with this applicant as owner and
            // the arguments 1 and 3. ModelCollection decides what those numbers do.
            Employments = ModelCollection<EmploymentDetails>.CreateAndPopulate(this, 1, 3);
            // Retirement and Employments have private setters, so after construction only this
            // class can replace them. HasErrors reads Retirement.HasErrors without a null check
            // and depends on this assignment.
            Retirement = new Retirement(this);
            Residence = new Residence(this);
            ResidenceOptional = new ResidenceOptional(this);
            // These two children are written straight to their fields instead of through their
            // public setters, so SetField is not called for them during construction.
            _currentResidenceMortgage = new ResidenceMortgage(this);
            _countryAssociations = new CountryAssociations(this);
        }
        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets NationalInsuranceNumber.
        /// </summary>
        [LegacyXmlMappingProperty("tbNationalInsuranceNo", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [Faf]
        [RegEx("[a-zA-Z0-9]*", @"^[A-Z]{2}[0-9]{6}[ABCD]$",
            "You must input your National Insurance Number. You will normally find this on your wage slip or P60. Formatted AAXXXXXXA. Where A= alpha (letter) and X= Numeric (number).")]
        [CapitaliseAllLetters]
        public String NationalInsuranceNumber
        {
            // The anchored pattern needs two capital letters, six digits and one of A to D. For
            // example "AB123456C" matches, "AB123456E" fails on its last letter, and "ab123456c"
            // as typed fails because the pattern accepts only capitals.
            get { return _nationalInsuranceNumber; }
            set { SetField(ref _nationalInsuranceNumber, value, () => NationalInsuranceNumber); }
        }

        /// <summary>
        /// Gets or sets the home telephone number.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tnHomeTelephone2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbHomeTelNoApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Dip]
        [Faf]
        [Length(0, 30)]
        [RegEx("[0-9\\s\\-]+", @"^[0-9]{1,10}\s?-?[0-9]{1,8}$", "Home telephone number is invalid")]
        public String HomeTelephoneNumber
        {
            // The anchored pattern takes 1 to 10 digits, an optional whitespace character, an
            // optional hyphen, then 1 to 8 digits. "01234 567890" passes (5 digits, a space, 6
            // digits) and "0123-456" passes, but "+44 1234" fails on the '+'. At most 20
            // characters can match, which is inside the Length limit of 30.
            get { return _homeTelephoneNumber; }
            set { SetField(ref _homeTelephoneNumber, value, () => HomeTelephoneNumber); }
        }

        /// <summary>
        /// Gets or sets the mobile telephone number.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbMobileTelephone2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbMobileTelNoApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Dip]
        [Faf]
        [Length(0, 30)]
        [RegEx("[0-9\\s\\-]+", @"^[0-9]{1,10}\s?-?[0-9]{1,8}$", "Mobile telephone number is invalid")]
        public String MobileTelephoneNumber
        {
            // The mobile number uses the same patterns and limit as the home number, so a change
            // to one telephone rule needs checking against the other two.
            get { return _mobileTelephoneNumber; }
            set { SetField(ref _mobileTelephoneNumber, value, () => MobileTelephoneNumber); }
        }

        /// <summary>
        /// Gets or sets the work telephone number.
        /// </summary>
        [LegacyXmlMappingProperty("tnWorkTelephone2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbWorkTelNoApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Dip]
        [Faf]
        [Length(0, 30)]
        [RegEx("[0-9\\s\\-]+", @"^[0-9]{1,10}\s?-?[0-9]{1,8}$", "Work telephone number is invalid")]
        public String WorkTelephoneNumber
        {
            // The work number has no LegacyXmlUpdate attribute, unlike the home and mobile
            // numbers, but its validation is the same.
            get { return _workTelephoneNumber; }
            set { SetField(ref _workTelephoneNumber, value, () => WorkTelephoneNumber); }
        }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        [LegacyXmlMappingProperty("tbEmailAddress2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbEmailApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Dip]
        [Faf]
        [Length(0, 40)]
        [RegEx("[\\w\\.\\-@0-9a-zA-Z]+", @"^[\w\.\-]*[\w\-]+@[\w\-]+\.[0-9a-zA-Z\-\.]+$",
            "Email address is invalid")]
        public String EmailAddress
        {
            // The local part may hold word characters, dots and hyphens but must end in a word
            // character or hyphen. After '@' comes one label of word characters or hyphens, a dot,
            // then letters, digits, hyphens or dots, so a multi-dot domain passes and a domain
            // with no dot fails. The whole value is limited to 40 characters.
            get { return _emailAddress; }
            set { SetField(ref _emailAddress, value, () => EmailAddress); }
        }

        /// <summary>
        /// Gets or sets the no communications indicator.
        /// </summary>
        [LegacyXmlMappingProperty("cbReceiveInfo2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [Dip]
        public Boolean? NoCommunications
        {
            get { return _noCommunications; }
            // This is marked for Dip only and maps on DIP only.
            set { SetField(ref _noCommunications, value, () => NoCommunications); }
        }

        /// <summary>
        /// Gets or sets the Confirmed Middle Name indicator.
        /// </summary>
        [LegacyXmlUpdate]
       [LegacyXmlMappingProperty("cbConfirmMiddleNames", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("cbConfirmMiddleNames", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Dip]
        [Faf]
        public Boolean? ConfirmedMiddleName
        {
            // The property is named ConfirmedMiddleName in the singular but is backed by
            // _confirmedMiddleNames. Both Dip and Faf use the single key "cbConfirmMiddleNames".
            get { return _confirmedMiddleNames; }
            set { SetField(ref _confirmedMiddleNames, value, () => ConfirmedMiddleName); }
        }
        
        /// <summary>
        /// Retirement has no legacy mapping attribute and carries only the ProductTransfer and
        /// KfiT7 markers. The constructor creates its instance.
        /// </summary>
        [RelevanceRules.Attributes.ProductTransfer]
        [KfiT7]
        public Retirement Retirement
        {
            get { return _retirement; }
            private set { SetField(ref _retirement, value, () => Retirement); }
        }

        /// <summary>
        /// Gets or sets Employments.
        /// </summary>
        [LegacyXmlMappingCollection("employment_list")]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Dip]
        [Faf]
        [RelevanceRules.Attributes.ProductTransfer]
        [KfiT7]
        public ModelCollection<EmploymentDetails> Employments
        {
            // The collection maps under "employment_list" and is excluded from Kfi legacy mapping.
            get { return _employments; }
            private set { SetField(ref _employments, value, () => Employments); }
        }

        /// <summary>
        /// Both forms use the same "yesNoGuarantor" key. Only the Faf mapping is limited by
        /// IllustrationType.Residential.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("yesNoGuarantor", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("yesNoGuarantor", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [Mandatory]
        [Dip]
        [Faf]
        [RelevanceRules.Attributes.ProductTransfer]
        [KfiT7]
        public Boolean? IsGuarantor
        {
            // It is Mandatory but nullable, so null means the question has not been answered yet.
            get { return _isGuarantor; }
            set { SetField(ref _isGuarantor, value, () => IsGuarantor); }
        }

        /// <summary>
        /// Gets or sets Income.
        /// </summary>
        [XmlIgnore]
        [Dip]
        [Faf]
        [RelevanceRules.Attributes.ProductTransfer]
        [KfiT7]
        public Int32? Income
        {
            // XmlIgnore keeps Income out of XmlSerializer output, and unlike its neighbours it
            // carries no legacy mapping attribute.
            get { return _income; }
            set { SetField(ref _income, value, () => Income); }
        }

        

        /// <summary>
        /// Gets or sets Residence.
        /// </summary>
        [Dip]
        [Faf]
        [RelevanceRules.Attributes.ProductTransfer]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingModelBase("current_address", FormType.Dip)]
        [LegacyXmlMappingModelBase("address_from_dip", FormType.Faf)]
        public Residence Residence
        {
            // The model-base name differs by form: "current_address" for Dip and
            // "address_from_dip" for Faf. The property is ignored for Kfi. The public setter lets
            // a caller replace the instance the constructor made.
            get { return _residence; }
            set { SetField(ref _residence, value, () => Residence); }
        }

        /// <summary>
        /// Gets or sets ResidenceOptional.
        /// </summary>
        [Faf]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingModelBase("current_address_optional", FormType.Faf)]
        public ResidenceOptional ResidenceOptional
        {
            // Only the Faf marker and a Faf model-base name apply here, so this child has no Dip
            // presence.
            get { return _residenceOptional; }
            set { SetField(ref _residenceOptional, value, () => this.ResidenceOptional); }
        }

        /// <summary>
        /// Gets or sets HaveExistingMortgage.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingModelBase("current_address", FormType.Dip)]
        [LegacyXmlMappingProperty("yesNoHaveExistingMortgage", LegacyXmlDataNodeType.Value,
            FormType.Dip)]
        [LegacyXmlMappingProperty("yesNoHaveExistingMortgage", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        public Boolean? HaveExistingMortgage
        {
            get { return _haveExistingMortgage; }
            // For DIP this property carries the same "current_address" model-base
            // name as Residence, as well as its own yes/no key.
            set { SetField(ref _haveExistingMortgage, value, () => HaveExistingMortgage); }
        }

        /// <summary>
        /// Gets or sets MainSourceOfIncome.
        /// </summary>
        [Dip]
        [Faf]
        [RelevanceRules.Attributes.ProductTransfer]
        [Mandatory]
        [LegacyXmlMappingProperty("cmbMainSourceOfIncome", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [LegacyXmlMappingProperty("cmbMainSourceOfIncome", LegacyXmlDataNodeType.Value, FormType.Dip)]
        public SourceOfIncome? MainSourceOfIncome
        {
            // The same "cmbMainSourceOfIncome" key serves both forms as a Value node, while the
            // related details field maps as Text.
            get { return _mainSourceOfIncome; }
            set { SetField(ref _mainSourceOfIncome, value, () => MainSourceOfIncome); }
        }

        /// <summary>
        /// Gets or sets MainSourceOfIncomeDetails.
        /// </summary>
        [Dip]
        [Faf]
        [RelevanceRules.Attributes.ProductTransfer]
        [LegacyXmlMappingProperty("tbMainSourceOfIncomeDetails", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [LegacyXmlMappingProperty("tbMainSourceOfIncomeDetails", LegacyXmlDataNodeType.Text,
            FormType.Dip)]
        [Mandatory]
        [Length(1, 40)]
        [RegEx("[a-zA-Z0-9-' &\\.,£]+", @"^[a-zA-Z0-9-' &\.,£]*$")]
        [CapitaliseFirstLetter]
        public String MainSourceOfIncomeDetails
        {
            // Because the anchored pattern uses '*', it accepts an empty string, so the
            // one-character minimum comes from Length(1, 40). Both forms share the same key.
            get { return _mainSourceOfIncomeDetails; }
            set { SetField(ref _mainSourceOfIncomeDetails, value, () => MainSourceOfIncomeDetails); }
        }

        /// <summary>
        /// Gets or sets CurrentResidenceMortgage.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public ResidenceMortgage CurrentResidenceMortgage
        {
            // This property has no legacy mapping key or model-base name of its own and is ignored
            // for Kfi.
            get { return _currentResidenceMortgage; }
            set { SetField(ref _currentResidenceMortgage, value, () => CurrentResidenceMortgage); }
        }

        /// <summary>
        /// Gets or sets CountryAssociations.
        /// </summary>
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public CountryAssociations CountryAssociations
        {
            // This has no Dip or Faf marker, so only its child model's own attributes decide where
            // it appears. It is excluded from KFI.
            get { return _countryAssociations; }
            set { SetField(ref _countryAssociations, value, () => this.CountryAssociations); }
        }

        public override bool HasErrors
        {
            // A Retirement with errors makes the applicant report errors even when the base check
            // finds none. The base result is evaluated first, and the || operator skips Retirement
            // once the base result is true.
            get { return (base.HasErrors) || (Retirement.HasErrors); }
        }
        
        #endregion
    }

    /// <summary>
    /// One arrears record, held as an item in a model collection. Each Faf key is prefixed with
    /// "pnlArrearsDetails."; the DIP keys are not.
    /// </summary>
    [LegacyXmlMappingModelBase("Arrears")]
    public class Arrear : ModelCollectionItem
    {
        #region Private properties
        /// <summary>
        /// The fields are nullable, so values not yet entered stay null. _explaination matches the
        /// spelling of its property.
        /// </summary>
        private Whose? _whose;
        private int? _maximumBalance;
        private int? _repayment;
        private DateTime? _clearedDate;
        private string _explaination;
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor only passes the parent to ModelCollectionItem and sets no defaults.
        /// </summary>
        public Arrear(ModelBase parent) : base(parent)
        {
        }
        #endregion
        #region Public properties

        /// <summary>
        /// Among the Arrear properties, only this one carries the Dip and Faf markers. It maps as
        /// Text, not Value, on both forms.
        /// </summary>
        [LegacyXmlMappingProperty("app1OrApp2CheckboxesWhoseArrears", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlArrearsDetails.app1OrApp2CheckboxesWhoseArrears", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Dip]
        [Faf]
        [Mandatory]
        public Enums.Whose? Whose
        {
            get { return _whose; }
            set { SetField(ref _whose, value, () => Whose); }
        }

        /// <summary>
        /// The bounds are the Monetary constants MinValueNearestPound and MaxValueNearestPound,
        /// reached through the alias at the top of the file.
        /// </summary>
        [LegacyXmlMappingProperty("tbMaximumArrearsBalance", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlArrearsDetails.tbMaximumArrearsBalance", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? MaximumBalance
        {
            get { return _maximumBalance; }
            set { SetField(ref _maximumBalance, value, () => MaximumBalance); }
        }


        /// <summary>
        /// Repayment uses the same Mandatory rule and range as MaximumBalance. Its keys differ only
        /// by the Faf panel prefix.
        /// </summary>
        [LegacyXmlMappingProperty("tbMonthlyPaymentArrears", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlArrearsDetails.tbMonthlyPaymentArrears", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Repayment
        {
            get { return _repayment; }
            set { SetField(ref _repayment, value, () => Repayment); }
        }

        /// <summary>
        /// ClearedDate is not Mandatory, so it may stay null, and DateBeforeToday rejects any given
        /// date that is not before today. The Faf key "dfArrearsCleared" differs from the Dip key
        /// "dfDateArrearsCleared" by more than the prefix.
        /// </summary>
        [LegacyXmlMappingProperty("dfDateArrearsCleared", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlArrearsDetails.dfArrearsCleared", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [DateBeforeToday("The date must be before today")]
        public DateTime? ClearedDate
        {
            get { return _clearedDate; }
            set { SetField(ref _clearedDate, value, () => ClearedDate); }
        }

        /// <summary>
        /// Explaination is Mandatory, yet Length allows from 0 up to 180 characters.
        /// </summary>
        [LegacyXmlMappingProperty("tbArrearsDetails", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlArrearsDetails.tbArrearsDetails", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [Length(0, 180)]
        public string Explaination
        {
            get { return _explaination; }
            set { SetField(ref _explaination, value, () => Explaination); }
        }
        #endregion
    }
}
