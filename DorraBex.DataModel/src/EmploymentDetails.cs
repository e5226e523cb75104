/*
 * Holds one applicant's employment record as an item in a parent model's collection. Each value
 * sits in a private field, and every property setter passes that field by reference, the new value
 * and a lambda naming the property to the inherited SetField. Attributes on the properties map
 * each value to legacy XML field names for each form type, mark which form groups it belongs to,
 * and declare its checks, such as mandatory, length, pattern and date rules. The constructor
 * creates the owned sub-objects for addresses, income, self-employment and previous employment,
 * passing this instance as their parent, so those properties start populated rather than null.
 */
namespace DorraBex.DataModel
{
    using System;
    using DorraBex.DataModel.LegacyIntegration.Attributes;
    using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
    using DorraBex.DataModel.Enums;
    using DorraBex.Framework.Model;
    using DorraBex.Framework.Validation.Attributes;
    using DorraBex.DataModel.RelevanceRules.Attributes;

    /// <summary>
    /// Employment details for the applicant
    /// </summary>
    [LegacyXmlMappingModelBase("employment", FormType.Unknown)]
    public class EmploymentDetails : ModelCollectionItem
    {
        #region Fields

        /// <summary>
        /// Scalar values are nullable so an unanswered question stays null instead of taking a
        /// default. For example, InProbation can be null, true or false, and an unset
        /// EmploymentCommencement is null rather than DateTime.MinValue.
        /// </summary>
        private EmploymentStatus? _employmentStatus;
        private string _employerName;
        /// <summary>
        /// The five sub-object fields (_employerAddress, _contractAddress, _income,
        /// _selfEmployment, _previousEmploymentDetails) are filled in by the constructor, while the
        /// string fields start null.
        /// </summary>
        private EmployerAddress _employerAddress;
        private string _employerContactName;
        private string _employerTelephoneNumber;
        private string _employerEmailAddress;
        private string _jobTitle;
        private IndustryType? _industryType;
        private OccupationType? _occupationType;
        private string _occupationTypeDetails;
        private DateTime? _employmentCommencement;
        private EmploymentType? _employmentType;
        private bool? _inProbation;
        private DateTime? _contractExpiry;
        private bool? _contractWillBeRenewed;
        private string _contractEmployerName;
        private ContractAddress _contractAddress;
        private string _contractContactName;
        private string _contractTelephoneNumber;
        private string _contractFaxNumber;
        private int? _sharesHeldInCompany;
        private ProductTransfer.Income _income;
        private ProductTransfer.SelfEmployment _selfEmployment;
        private PreviousEmploymentDetails _previousEmploymentDetails;
        private string _detailsOfEmployment;

        #endregion

        #region Constructor
        /// <summary>
        /// Initialises a new instance of the EmploymentDetails class.
        /// </summary>
        /// <param name="parent">The parent instance</param>
        public EmploymentDetails(ModelBase parent)
            : base(parent)
        {
            // The sub-objects are assigned through their properties, so their creation goes
            // through SetField just as later changes do, and each one is given this instance as
            // its parent. The base(parent) constructor has already run by this point.
            this.EmployerAddress = new EmployerAddress(this);
            this.ContractAddress = new ContractAddress(this);
            // These two are qualified as ProductTransfer.Income and
            // ProductTransfer.SelfEmployment, unlike the address and previous-employment types,
            // which are used unqualified.
            Income = new ProductTransfer.Income(this);
            SelfEmployment = new ProductTransfer.SelfEmployment(this);
            this.PreviousEmploymentDetails = new PreviousEmploymentDetails(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current employment status
        /// </summary>
        [LegacyXmlPadValueForTransform]
        [LegacyXmlMappingProperty("cmbEmploymentStatus2", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbEmploymentStatus", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        [Mandatory]
        public EmploymentStatus? EmploymentStatus
        {
            // The same value maps to a different legacy field on each form. The "2"-suffixed name
            // is used for DIP and the plain name for the other forms. The enum-valued
            // properties carry LegacyXmlPadValueForTransform, which the text properties lack.
            get
            {
                return this._employmentStatus;
            }

            // Every setter in this class follows this shape. The backing field is passed by ref so
            // SetField can write it, and the lambda names the property as an expression rather
            // than as a string, so renaming the property keeps the two in step.
            set
            {
                this.SetField(ref this._employmentStatus, value, () => this.EmploymentStatus);
            }
        }

        /// <summary>
        /// Gets or sets the employers name
        /// </summary>
        [LegacyXmlMappingProperty("tbEmployerName2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbEmployerName", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [Mandatory]
        [Length(1, 40)]
        [RegEx("([A-Za-z0-9\\- &()])+", "Incorrect format")]
        [CapitaliseFirstLetter]
        public string EmployerName
        {
            get
            {
                return this._employerName;
            }

            // Declared rules for this value: it is required, 1 to 40 characters long, limited to
            // letters, digits, hyphen, space, ampersand and parentheses, and has its first letter
            // capitalised. For example, "Smith & Sons (Ltd)" uses only those characters and is 18
            // characters long.
            set
            {
                this.SetField(ref this._employerName, value, () => this.EmployerName);
            }
        }

        /// <summary>
        /// Gets or sets the employers address
        /// </summary>
        [Faf]
        [ProductTransfer]
        public EmployerAddress EmployerAddress
        {
            // Has no legacy mapping attribute of its own, only the Faf and ProductTransfer
            // markers. It holds the instance made in the constructor unless it is replaced through
            // the setter.
            get
            {
                return this._employerAddress;
            }

            set
            {
                this.SetField(ref this._employerAddress, value, () => this.EmployerAddress);
            }
        }

        /// <summary>
        /// Gets or sets the employers contact name
        /// </summary>
        [LegacyXmlMappingProperty("grpEmployerAddress.tbEmployerContactName", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Faf]
        [ProductTransfer]
        [Length(minLength: 0, maxLength: 30)]
        [RegEx("^[A-Za-z '&-]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        public string EmployerContactName
        {
            // Optional: there is no Mandatory attribute, the minimum length is 0, and the
            // pattern's * quantifier accepts the empty string, whereas ContractContactName
            // declares a minimum length of 1. The legacy name is a dotted name under
            // grpEmployerAddress.
            get
            {
                return this._employerContactName;
            }

            set
            {
                this.SetField(ref this._employerContactName, value, () => this.EmployerContactName);
            }
        }

        /// <summary>
        /// Gets or sets the employers telephone number
        /// </summary>
        [LegacyXmlMappingProperty("grpEmployerAddress.tnEmployerTelNo", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Faf]
        [ProductTransfer]
        [Length(minLength: 0, maxLength: 30)]
        [RegEx("[0-9\\s\\-]+", "^[0-9]{1,10}\\s?-?[0-9]{1,8}$", "Work telephone number is invalid")]
        public string EmployerTelephoneNumber
        {
            // Two patterns are given: a character set of digits, whitespace and hyphens, and an
            // anchored shape of 1 to 10 digits, an optional space, an optional hyphen, then 1 to 8
            // digits. "0123 456789" matches as 4 digits, a space and 6 digits. A 20-digit run
            // cannot match, since the two digit groups hold at most 18.
            get
            {
                return this._employerTelephoneNumber;
            }

            set
            {
                this.SetField(ref this._employerTelephoneNumber, value, () => this.EmployerTelephoneNumber);
            }
        }

        /// <summary>
        /// Gets or sets the employers email address
        /// </summary>
        [LegacyXmlMappingProperty("grpEmployerAddress.tbEmployerEmail", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Faf]
        [ProductTransfer]
        [Length(minLength: 0, maxLength: 40)]
        [RegEx("[\\w\\.\\-@0-9a-zA-Z]+", "^[\\w\\.\\-]*[\\w\\-]+@[\\w\\-]+\\.[0-9a-zA-Z\\-\\.]+$", "Employer email address is invalid")]
        public string EmployerEmailAddress
        {
            get
            {
                return this._employerEmailAddress;
            }

            set
            {
                this.SetField(ref this._employerEmailAddress, value, () => this.EmployerEmailAddress);
            }
        }

        /// <summary>
        /// Gets or sets the job title
        /// </summary>
        [LegacyXmlMappingProperty("txtJobTitle", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("txtJobTitle", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [Faf]
        [Dip]
        [ProductTransfer]
        [Length(minLength: 1, maxLength: 30)]
        [RegEx("^[A-Za-z '&-]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        public string JobTitle
        {
            // Unlike the other properties mapped for DIP, this one uses the same legacy name,
            // txtJobTitle, for DIP and FAF and has no FormType.Unknown mapping. The pattern allows
            // only letters, spaces, apostrophes, ampersands and hyphens, so "Senior Engineer 2"
            // fails on the digit.
            get
            {
                return this._jobTitle;
            }

            set
            {
                this.SetField(ref this._jobTitle, value, () => this.JobTitle);
            }
        }

        /// <summary>
        /// Gets or sets the industry type
        /// </summary>
        [LegacyXmlPadValueForTransform]
        [LegacyXmlMappingProperty("cmbIndustryType2", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbIndustryType", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        [Mandatory]
        public IndustryType? IndustryType
        {
            get
            {
                return this._industryType;
            }

            // IndustryType and OccupationType use the same DIP and Unknown mapping pair as
            // EmploymentStatus, while OccupationTypeDetails below maps only for FormType.Unknown.
            set
            {
                this.SetField(ref this._industryType, value, () => this.IndustryType);
            }
        }

        /// <summary>
        /// Gets or sets the occupation type
        /// </summary>
        [LegacyXmlPadValueForTransform]
        [LegacyXmlMappingProperty("cmbOccupationType2", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbOccupationType", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        [Mandatory]
        public OccupationType? OccupationType
        {
            get
            {
                return this._occupationType;
            }

            set
            {
                this.SetField(ref this._occupationType, value, () => this.OccupationType);
            }
        }

        /// <summary>
        /// Gets or sets the occupation type details
        /// </summary>
        [LegacyXmlMappingProperty("tbOccupationTypeDetails", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [Mandatory]
        [Length(minLength: 1, maxLength: 40)]
        [RegEx("[a-zA-Z0-9-' &\\.,£]+", "^[a-zA-Z0-9-' &\\.,£]*$")]
        [CapitaliseFirstLetter]
        public string OccupationTypeDetails
        {
            // Shares its 1 to 40 length limit and both patterns with DetailsOfEmployment. The
            // character set includes digits, comma, full stop and the pound sign, so a value such
            // as "Retail, £20k" stays within it.
            get
            {
                return this._occupationTypeDetails;
            }

            set
            {
                this.SetField(ref this._occupationTypeDetails, value, () => this.OccupationTypeDetails);
            }
        }

        /// <summary>
        /// Gets or sets the date the employment started
        /// </summary>
        [LegacyXmlMappingProperty("dfDateEmploymentStarted2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("dfEmploymentStarted", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [Mandatory]
        [MaxAge(50, "The date started / established exceeds 50 years. Please ensure that the date is correct.")]
        [DateBeforeToday("The date must be before today")]
        public DateTime? EmploymentCommencement
        {
            // Held as a DateTime but mapped as a Text node in legacy XML, and the DIP field name
            // differs by more than the suffix (dfDateEmploymentStarted2 versus
            // dfEmploymentStarted). Two date rules apply: the date must fall before today and must
            // not lie more than 50 years back, so a start date 51 years ago gets the MaxAge
            // message.
            get
            {
                return this._employmentCommencement;
            }

            set
            {
                this.SetField(ref this._employmentCommencement, value, () => this.EmploymentCommencement);
            }
        }

        /// <summary>
        /// Gets or sets the employment type
        /// </summary>
        [LegacyXmlPadValueForTransform]
        [LegacyXmlMappingProperty("cmbEmploymentType2", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbEmploymentType", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        [Mandatory]
        public EmploymentType? EmploymentType
        {
            get
            {
                return this._employmentType;
            }

            set
            {
                this.SetField(ref this._employmentType, value, () => this.EmploymentType);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the customer is in a probation period
        /// </summary>
        [LegacyXmlMappingProperty("yesNoInProbationaryPeriod", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        [Faf]
        public bool? InProbation
        {
            // Mapped only for FAF, as a yes/no Value node. Because the type is bool?, null leaves
            // the question unanswered, which is distinct from false.
            get
            {
                return this._inProbation;
            }

            set
            {
                this.SetField(ref this._inProbation, value, () => this.InProbation);
            }
        }

        /// <summary>
        /// Gets or sets the date the contract expires
        /// </summary>
        [LegacyXmlMappingProperty("dfContractExpireDate", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [DateAfterToday("The date must be after today")]
        [ProductTransfer]
        [KfiT7]
        [Faf]
        public DateTime? ContractExpiry
        {
            // Takes the opposite date rule to EmploymentCommencement, since the expiry must fall
            // after today. This property and ContractWillBeRenewed are the only ones here carrying
            // the KfiT7 marker.
            get
            {
                return this._contractExpiry;
            }

            set
            {
                this.SetField(ref this._contractExpiry, value, () => this.ContractExpiry);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the contract will be renewed
        /// </summary>
        [LegacyXmlMappingProperty("yesNoContractRenewal", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        [ProductTransfer]
        [KfiT7]
        [Faf]
        public bool? ContractWillBeRenewed
        {
            get
            {
                return this._contractWillBeRenewed;
            }

            set
            {
                this.SetField(ref this._contractWillBeRenewed, value, () => this.ContractWillBeRenewed);
            }
        }

        /// <summary>
        /// Gets or sets the contract employer name
        /// </summary>
        [LegacyXmlMappingProperty("tbContractEmployerName", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [ProductTransfer]
        [Faf]
        public string ContractEmployerName
        {
            // The only contract text field with no Length, RegEx or CapitaliseFirstLetter
            // attribute, so no size or format rule is declared for it here.
            get
            {
                return this._contractEmployerName;
            }

            set
            {
                this.SetField(ref this._contractEmployerName, value, () => this.ContractEmployerName);
            }
        }

        /// <summary>
        /// Gets or sets the contract address
        /// </summary>
        [Faf]
        [ProductTransfer]
        public ContractAddress ContractAddress
        {
            // Like EmployerAddress, it starts as the instance created in the constructor and has
            // no legacy mapping attribute of its own.
            get
            {
                return this._contractAddress;
            }

            set
            {
                this.SetField(ref this._contractAddress, value, () => this.ContractAddress);
            }
        }

        /// <summary>
        /// Gets or sets the contract contact name
        /// </summary>
        [LegacyXmlMappingProperty("tbContractContactName", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Faf]
        [ProductTransfer]
        [Length(minLength: 1, maxLength: 30)]
        [RegEx("^[A-Za-z '&-]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        public string ContractContactName
        {
            get
            {
                return this._contractContactName;
            }

            set
            {
                this.SetField(ref this._contractContactName, value, () => this.ContractContactName);
            }
        }

        /// <summary>
        /// Gets or sets the contract telephone number
        /// </summary>
        [LegacyXmlMappingProperty("tnContractTelNo", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Faf]
        [ProductTransfer]
        [Length(minLength: 1, maxLength: 30)]
        [RegEx("[0-9\\s\\-]+", "^[0-9]{1,10}\\s?-?[0-9]{1,8}$")]
        public string ContractTelephoneNumber
        {
            // Uses the same two patterns as EmployerTelephoneNumber but gives no custom message,
            // and its minimum length is 1 instead of 0.
            get
            {
                return this._contractTelephoneNumber;
            }

            set
            {
                this.SetField(ref this._contractTelephoneNumber, value, () => this.ContractTelephoneNumber);
            }
        }

        /// <summary>
        /// Gets or sets the contract fax number
        /// </summary>
        [LegacyXmlMappingProperty("tnContractFaxNo", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Faf]
        [ProductTransfer]
        [Length(minLength: 1, maxLength: 30)]
        [RegEx("[0-9\\s\\-]+", "^[0-9]{1,10}\\s?-?[0-9]{1,8}$")]
        public string ContractFaxNumber
        {
            // Declares exactly the same length limit and patterns as ContractTelephoneNumber.
            get
            {
                return this._contractFaxNumber;
            }

            set
            {
                this.SetField(ref this._contractFaxNumber, value, () => this.ContractFaxNumber);
            }
        }

        /// <summary>
        /// Gets or sets the percentage of shares held in the company
        /// </summary>
        [LegacyXmlMappingProperty("tbPercentageSharesHeld2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlIncome.tbPercentageSharesHeld", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [IntRange(20, 100)]
        public int? SharesHeldInCompany
        {
            // Not mandatory, so null is acceptable, but a value that is given is declared to lie
            // in the range 20 to 100, so 15 is out of range. The non-DIP legacy name carries the
            // pnlIncome prefix even though the value lives on this class, and it is mapped as Text
            // although the property is an int?.
            get
            {
                return this._sharesHeldInCompany;
            }

            set
            {
                this.SetField(ref this._sharesHeldInCompany, value, () => this.SharesHeldInCompany);
            }
        }

        /// <summary>
        /// Gets or sets the income details of the applicant
        /// </summary>
        public ProductTransfer.Income Income
        {
            // Income and SelfEmployment have no form or mapping attributes on these properties,
            // while the other sub-object properties carry form markers.
            get
            {
                return this._income;
            }

            set
            {
                this.SetField(ref this._income, value, () => this.Income);
            }
        }

        /// <summary>
        /// Gets or sets the income details of an applicant if they are self employed
        /// </summary>
        public ProductTransfer.SelfEmployment SelfEmployment
        {
            get
            {
                return this._selfEmployment;
            }

            set
            {
                this.SetField(ref this._selfEmployment, value, () => this.SelfEmployment);
            }
        }

        /// <summary>
        /// Gets or sets the previous employment details
        /// </summary>
        [Faf]
        [Dip]
        public PreviousEmploymentDetails PreviousEmploymentDetails
        {
            // Marked for FAF and DIP but, unlike the two address properties, not for
            // ProductTransfer.
            get
            {
                return this._previousEmploymentDetails;
            }

            set
            {
                this.SetField(ref this._previousEmploymentDetails, value, () => this.PreviousEmploymentDetails);
            }
        }

        /// <summary>
        /// Gets or sets the details of employment
        /// </summary>
        [LegacyXmlMappingProperty("tbDetailsOfEmployment", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [Dip]
        [Faf]
        [ProductTransfer]
        [Mandatory]
        [Length(minLength: 1, maxLength: 40)]
        [RegEx("[a-zA-Z0-9-' &\\.,£]+", "^[a-zA-Z0-9-' &\\.,£]*$")]
        [CapitaliseFirstLetter]
        public string DetailsOfEmployment
        {
            // Like JobTitle, it carries all three form markers (Dip, Faf, ProductTransfer)
            // together with Mandatory. Its only legacy mapping is tbDetailsOfEmployment for
            // FormType.Unknown, with no DIP-specific name.
            get
            {
                return this._detailsOfEmployment;
            }

            set
            {
                this.SetField(ref this._detailsOfEmployment, value, () => this.DetailsOfEmployment);
            }
        }
        #endregion
    }
}
