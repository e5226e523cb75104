namespace DorraBex.DataModel
{
    using System;
    using System.Xml.Serialization;
    using DorraBex.DataModel.Enums;
    using DorraBex.DataModel.LegacyIntegration.Attributes;
    using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
    using DorraBex.DataModel.RelevanceRules.Attributes;
    using DorraBex.Framework.Extensions;
    using DorraBex.Framework.Model;
    using DorraBex.Framework.Validation.Attributes;

    /// <summary>
    /// The Mortgage definition. There are 2 of these possible within an LKFI.
    /// </summary>
    [LegacyXmlMappingModelBase("Property", FormType.Dip)]
    [LegacyXmlMappingModelBase("Property", FormType.Faf, IllustrationType.BuyToLet)]
    [LegacyXmlMappingModelBase(@"", FormType.Faf, IllustrationType.Residential)]
    public class Mortgage : ModelCollectionItem
    {
        /// <summary>
        /// Backing field for <see cref="RepaymentMethod" />.
        /// </summary>
        private RepaymentMethod? _repaymentMethod;

        /// <summary>
        /// Backing field for <see cref="MortgageType" />.
        /// </summary>
        private MortgageType? _mortgageType;

        /// <summary>
        /// Backing field for <see cref="ProductGroup" />.
        /// </summary>
        private string _productGroup;

        /// <summary>
        /// Backing field for <see cref="ProductCode" />.
        /// </summary>
        private string _productCode;

        /// <summary>
        /// Backing field for <see cref="ProductName" />.
        /// </summary>
        private string _productName;

        /// <summary>
        /// Backing field for <see cref="TypeOfProduct" />.
        /// </summary>
        private TypeOfProduct? _typeOfProduct;

        /// <summary>
        /// Backing field for <see cref="ProductInterestRate" />.
        /// </summary>
        private decimal? _productInterestRate;

        /// <summary>
        /// Backing field for <see cref="Fees" />.
        /// </summary>
        private Fees _fees;

        /// <summary>
        /// Backing field for <see cref="IsConsumerBuyToLet" />.
        /// </summary>
        private bool? _isConsumerBuyToLet;

        /// <summary>
        /// Backing field for <see cref="IsLastSixMonthPurchase" />.
        /// </summary>
        private bool? _isLastSixMonthPurchase;

        /// <summary>
        /// Backing field for <see cref="IsLetToBuy" />.
        /// </summary>
        private bool? _isLetToBuy;

        /// <summary>
        /// Backing field for <see cref="CashbackIncentive" />.
        /// </summary>
        private bool? _cashbackIncentive;

        /// <summary>
        /// Backing field for <see cref="FreeLegalService" />.
        /// </summary>
        private bool? _freeLegalService;

        /// <summary>
        /// Backing field for <see cref="PreviousApplicationDeclined" />.
        /// </summary>
        private bool? _previousApplicationDeclined;

        /// <summary>
        /// Backing field for <see cref="SecuredLoanAmount" />.
        /// </summary>
        private decimal? _securedLoanAmount;

        /// <summary>
        /// Backing field for <see cref="OutstandingMortgageBalance" />.
        /// </summary>
        private decimal? _outstandingMortgageBalance;

        /// <summary>
        /// Backing field for <see cref="AlternateProductRequested" />.
        /// </summary>
        private bool? _alternateProductRequested;

        /// <summary>
        /// Backing field for <see cref="LoanToValue" />.
        /// </summary>
        private decimal? _loanToValue;

        /// <summary>
        /// Backing field for <see cref="AlternateProductCode" />.
        /// </summary>
        private string _alternateProductCode;

        /// <summary>
        /// Backing field for <see cref="AlternateProduct" />.
        /// </summary>
        private string _alternateProduct;

        /// <summary>
        /// Backing field for <see cref="AlternateProductExpiryDate" />.
        /// </summary>
        private DateTime? _alternateProductExpiryDate;

        /// <summary>
        /// Backing field for <see cref="TermInYears" />.
        /// </summary>
        private int? _termInYears;

        /// <summary>
        /// Backing field for <see cref="Term" />.
        /// </summary>
        private int? _term;

        /// <summary>
        /// Backing field for <see cref="TermExAdditionalBorrowing" />.
        /// </summary>
        private int? _termExAdditionalBorrowing;

        /// <summary>
        /// Backing field for <see cref="TermFutureDated" />.
        /// </summary>
        private int? _termFutureDated;

        /// <summary>
        /// This is the backing field for AdditionalBorrowing, which the constructor creates.
        /// </summary>
        private AdditionalBorrowing _additionalBorrowing;

        /// <summary>
        /// Backing field for <see cref="InterestOnlyLoanAmount" />.
        /// </summary>
        private decimal? _interestOnlyLoanAmount;

        /// <summary>
        /// Backing field for <see cref="AdditionalAmount" />.
        /// </summary>
        private decimal? _additionalAmount;

        /// <summary>
        /// Backing field for <see cref="ExplainedAmount" />.
        /// </summary>
        private decimal? _explainedAmount;

        /// <summary>
        /// Backing field for <see cref="SecuredAmountAllowed" />.
        /// </summary>
        private decimal? _securedAmountAllowed;

        /// <summary>
        /// Backing field for <see cref="UnsecuredAmountAllowed" />.
        /// </summary>
        private decimal? _unsecuredAmountAllowed;

        /// <summary>
        /// Backing field for <see cref="LoanPurpose" />.
        /// </summary>
        private LoanPurpose? _loanPurpose;

        /// <summary>
        /// Backing field for <see cref="CompletePropertyDetailsNow" />.
        /// </summary>
        private bool? _completePropertyDetailsNow;

        /// <summary>
        /// Backing field for <see cref="Property" />.
        /// </summary>
        private PropertyDetails _property;

        // Backing field for <see cref="ActualStartDate" />
        private DateTime? _actualStartDate;

        // Backing field for <see cref="LastTransferredDate" />
        private DateTime? _lastTransferred;

        /// <summary>
        /// Backing field for <see cref="DateOfExchange" />.
        /// </summary>
        private DateTime? _dateOfExchange;

        /// <summary>
        /// Backing field for <see cref="RepaymentVehiclesEdited" />.
        /// </summary>
        private bool? _repaymentVehiclesEdited;

        /// <summary>
        /// Backing field for <see cref="LoanElements" />.
        /// </summary>
        private ModelCollection<LoanElement> _loanElements;

        /// <summary>
        /// Backing field for <see cref="RepaymentVehicles" />.
        /// </summary>
        private ModelCollection<RepaymentVehicle> _repaymentVehicles;

        /// <summary>
        /// Backing field for <see cref="SourcesOfFunding" />.
        /// </summary>
        private ModelCollection<SourceOfFunding> _sourcesOfFunding;

        /// <summary>
        /// Backing field for <see cref="Deposits" />.
        /// </summary>
        private ModelCollection<Deposit> _deposits;

        /// <summary>
        /// Backing field for <see cref="TotalDepositAmount" />.
        /// </summary>
        private decimal? _totalDepositAmount;

        /// <summary>
        /// Backing field for <see cref="TotalDepositAndLoanAmount" />.
        /// </summary>
        private decimal? _totalDepositAndLoanAmount;

        /// <summary>
        /// Backing field for <see cref="StagedPayments" />.
        /// </summary>
        private ModelCollection<StagedPayment> _stagedPayments;

        /// <summary>
        /// Backing field for <see cref="KfiStagedPaymentCollectionProxy" />.
        /// </summary>
        private KfiStagedPaymentCollectionProxy _kfiStagedPaymentCollectionProxy;

        /// <summary>
        /// Backing field for <see cref="TotalStagedPayments" />.
        /// </summary>
        private int? _totalStagedPayments;

        /// <summary>
        /// Backing field for <see cref="IsLendingIntoRetirement" />.
        /// </summary>
        private bool? _isLendingIntoRetirement;

        /// <summary>
        /// Initializes a new instance of the <see cref="Mortgage" /> class.
        /// </summary>
        /// <param name="parent">The parent model.</param>
        public Mortgage(ModelBase parent)
            : base(parent)
        {
            // The constructor creates every child model and collection, so none of them is null
            // once construction finishes. The two numbers are the bounds each list is created
            // with. Repayment vehicles start with at least one and allow up to ten.
            this.RepaymentVehicles = ModelCollection<RepaymentVehicle>.CreateAndPopulate(this, minCount: 1, maxCount: 10);
            // Sources of funding allow between one and six entries.
            this.SourcesOfFunding = ModelCollection<SourceOfFunding>.CreateAndPopulate(this, minCount: 1, maxCount: 6);
            // Deleted repayment vehicles have a minimum of zero, so this list may start empty. Its
            // maximum of ten matches RepaymentVehicles.
            this.DeletedIibRepaymentVehicles = ModelCollection<DeletedIibRepaymentVehicle>.CreateAndPopulate(this, minCount: 0, maxCount: 10);
            this.Fees = new Fees(this);
            this.AdditionalBorrowing = new AdditionalBorrowing(this);
            this.Property = new PropertyDetails(this);
            // Loan elements also have a minimum of zero, so code reading them must handle an empty
            // list.
            this.LoanElements = ModelCollection<LoanElement>.CreateAndPopulate(this, minCount: 0, maxCount: 10);
            // Deposits allow between one and five entries.
            this.Deposits = ModelCollection<Deposit>.CreateAndPopulate(this, minCount: 1, maxCount: 5);
            // Both bounds are 9 here, unlike every other list in this constructor.
            // TotalStagedPayments is a separate stored value and is not derived from this
            // collection.
            this.StagedPayments = ModelCollection<StagedPayment>.CreateAndPopulate(this, minCount: 9, maxCount: 9);
            // This line must stay after StagedPayments is assigned. The proxy is built from
            // this.StagedPayments, and that value would still be null if this line ran earlier.
            this.KfiStagedPaymentCollectionProxy = new KfiStagedPaymentCollectionProxy(this, this.StagedPayments);
        }

        /// <summary>
        /// Gets the LoanElements.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [Kfi]
        [KfiT7]
        [LegacyXmlMappingSkipCollection(FormType.Unknown)]
        public ModelCollection<LoanElement> LoanElements
        {
            // Legacy mapping skips this collection under FormType.Unknown.
            get
            {
                return this._loanElements;
            }

            private set
            {
                // The lambda names the property itself rather than a string, so renaming the
                // property keeps SetField in step. The setter is private, so only the constructor
                // replaces this collection.
                this.SetField(ref this._loanElements, value, () => this.LoanElements);
            }
        }

        /// <summary>
        /// Gets or sets the actual start date.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [Serialise]
        public DateTime? ActualStartDate
        {
            // The setter is internal. The value has no legacy mapping.
            get
            {
                return this._actualStartDate;
            }

            internal set
            {
                this.SetField(ref this._actualStartDate, value, () => this.ActualStartDate);
            }
        }

        /// <summary>
        /// Gets or sets the last transferred.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [Serialise]
        public DateTime? LastTransferredDate
        {
            // The backing field is named _lastTransferred, not _lastTransferredDate. The setter is
            // internal.
            get
            {
                return this._lastTransferred;
            }

            internal set
            {
                this.SetField(ref this._lastTransferred, value, () => this.LastTransferredDate);
            }
        }

        /// <summary>
        /// Gets or sets the date of exchange.
        /// </summary>
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("dfDateOfExchange", LegacyXmlDataNodeType.Text, FormType.Faf)]
        public DateTime? DateOfExchange
        {
            // This carries the Faf attribute, and its legacy field is mapped for FAF.
            get
            {
                return this._dateOfExchange;
            }

            set
            {
                this.SetField(ref this._dateOfExchange, value, () => this.DateOfExchange);
            }
        }

        /// <summary>
        /// Gets or sets the repayment method.
        /// </summary>
        /// <value>
        /// The repayment method.
        /// </value>
        [LegacyXmlMappingIgnore]
        [Serialise]
        public RepaymentMethod? RepaymentMethod
        {
            // This is excluded from all legacy mapping. It can be set only inside this assembly.
            get
            {
                return this._repaymentMethod;
            }

            internal set
            {
                this.SetField(ref this._repaymentMethod, value, () => this.RepaymentMethod);
            }
        }

        /// <summary>
        /// Gets or sets the type of the mortgage.
        /// </summary>
        /// <value>
        /// The type of the mortgage.
        /// </value>
        [Dip]
        [Faf]
        [Kfi]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("grpbxLoanType.newLoanOrRemortgage", LegacyXmlDataNodeType.Value, FormType.Kfi)]
        [LegacyXmlMappingProperty("newLoanOrRemortgageBtl", LegacyXmlDataNodeType.Value, FormType.Unknown, IllustrationType.BuyToLet)]
        [Mandatory]
        public MortgageType? MortgageType
        {
            // This value is mandatory. It maps to a grouped field on KFI forms and to a
            // separate buy-to-let field under FormType.Unknown.
            get
            {
                return this._mortgageType;
            }

            set
            {
                this.SetField(ref this._mortgageType, value, () => this.MortgageType);
            }
        }

        /// <summary>
        /// Gets or sets the term.
        /// </summary>
        [Kfi]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("txtSecuredLoanTerm", LegacyXmlDataNodeType.Text, FormType.Kfi)]
        [LegacyXmlMappingProperty("tbTermOfLoan", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbSecuredTerm", LegacyXmlDataNodeType.Text, FormType.Faf)]
        public int? TermInYears
        {
            // This is the only term mapped to legacy form data, and it uses a different text field
            // for KFI, Dip and FAF. The other term properties do not feed these fields.
            get
            {
                return this._termInYears;
            }

            set
            {
                this.SetField(ref this._termInYears, value, () => this.TermInYears);
            }
        }

        /// <summary>
        /// Gets or sets the term.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Serialise]
        public int? Term
        {
            // Unlike TermInYears, this term has no legacy mapping. It can be set only from inside
            // this assembly.
            get
            {
                return this._term;
            }

            internal set
            {
                this.SetField(ref this._term, value, () => this.Term);
            }
        }

        /// <summary>
        /// Gets or sets the term.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [Serialise]
        public int? TermExAdditionalBorrowing
        {
            // This is another term value with no legacy mapping. Its setter is internal, so code
            // outside this assembly can only read it.
            get
            {
                return this._termExAdditionalBorrowing;
            }

            internal set
            {
                this.SetField(ref this._termExAdditionalBorrowing, value, () => this.TermExAdditionalBorrowing);
            }
        }

        /// <summary>
        /// Gets or sets the term.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public int? TermFutureDated
        {
            // This term value has a public setter, unlike Term and TermExAdditionalBorrowing, and
            // it carries no legacy mapping.
            get
            {
                return this._termFutureDated;
            }

            set
            {
                this.SetField(ref this._termFutureDated, value, () => this.TermFutureDated);
            }
        }

        /// <summary>
        /// Gets or sets the secured loan amount.
        /// </summary>
        /// <value>
        /// The secured loan amount.
        /// </value>
        [Dip]
        [Faf]
        [ProductTransfer]
        [Kfi]
        [KfiT7]
        public decimal? SecuredLoanAmount
        {
            // The setter is internal, so code outside this assembly can only read this amount. It
            // has no legacy mapping.
            get
            {
                return this._securedLoanAmount;
            }

            internal set
            {
                this.SetField(ref this._securedLoanAmount, value, () => this.SecuredLoanAmount);
            }
        }

        /// <summary>
        /// Gets or sets the outstanding mortgage balance.
        /// </summary>
        /// <value>
        /// The outstanding mortgage balance.
        /// </value>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("tbOutstandingMortgageBalance", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        public decimal? OutstandingMortgageBalance
        {
            // This value is excluded from legacy mapping for KFI forms, even though a
            // FormType.Unknown mapping is declared.
            get
            {
                return this._outstandingMortgageBalance;
            }

            set
            {
                this.SetField(ref this._outstandingMortgageBalance, value, () => this.OutstandingMortgageBalance);
            }
        }

        /// <summary>
        /// Gets or sets the interest only loan amount.
        /// </summary>
        /// <value>
        /// The interest only loan amount.
        /// </value>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public decimal? InterestOnlyLoanAmount
        {
            // The setter is internal, and the value has no legacy mapping.
            get
            {
                return this._interestOnlyLoanAmount;
            }

            internal set
            {
                this.SetField(ref this._interestOnlyLoanAmount, value, () => this.InterestOnlyLoanAmount);
            }
        }

        /// <summary>
        /// Gets or sets the additional amount.
        /// </summary>
        /// <value>
        /// The additional amount.
        /// </value>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("txtAdditionalAmount", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        public decimal? AdditionalAmount
        {
            // The same split applies here: ignored for KFI forms, mapped through
            // FormType.Unknown otherwise.
            get
            {
                return this._additionalAmount;
            }

            set
            {
                this.SetField(ref this._additionalAmount, value, () => this.AdditionalAmount);
            }
        }

        /// <summary>
        /// Gets or sets the explained amount.
        /// </summary>
        /// <value>
        /// The explained amount.
        /// </value>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("txtExplainedAmount", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        public decimal? ExplainedAmount
        {
            // The KFI exclusion and FormType.Unknown mapping follow the same pattern as
            // AdditionalAmount.
            get
            {
                return this._explainedAmount;
            }

            set
            {
                this.SetField(ref this._explainedAmount, value, () => this.ExplainedAmount);
            }
        }

        /// <summary>
        /// Gets or sets the secured amount allowed.
        /// </summary>
        /// <value>
        /// The secured amount allowed.
        /// </value>
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbSecuredAmountAllowed", LegacyXmlDataNodeType.Text, FormType.Faf)]
        public decimal? SecuredAmountAllowed
        {
            // This value is mapped only for FAF. It carries the Faf attribute and not Dip.
            get
            {
                return this._securedAmountAllowed;
            }

            set
            {
                this.SetField(ref this._securedAmountAllowed, value, () => this.SecuredAmountAllowed);
            }
        }

        /// <summary>
        /// Gets or sets the unsecured amount allowed.
        /// </summary>
        /// <value>
        /// The unsecured amount allowed.
        /// </value>
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbUnsecuredAmountAllowed", LegacyXmlDataNodeType.Text, FormType.Faf)]
        public decimal? UnsecuredAmountAllowed
        {
            // This mirrors SecuredAmountAllowed: it is FAF-mapped and Faf only.
            get
            {
                return this._unsecuredAmountAllowed;
            }

            set
            {
                this.SetField(ref this._unsecuredAmountAllowed, value, () => this.UnsecuredAmountAllowed);
            }
        }

        /// <summary>
        /// Gets or sets the loan purpose.
        /// </summary>
        [Residential]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbPurposeOfLoan", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbPurposeOfLoan", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        public LoanPurpose? LoanPurpose
        {
            // Legacy mapping covers Dip and residential FAF only. Buy-to-let FAF does not read or write
            // this value.
            get
            {
                return this._loanPurpose;
            }

            set
            {
                this.SetField(ref this._loanPurpose, value, () => this.LoanPurpose);
            }
        }

        /// <summary>
        /// Gets or sets the complete property details now.
        /// </summary>
        /// <value>
        /// The complete property details now.
        /// </value>
        [Dip]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("yesNoCompletePropDetailsNow", LegacyXmlDataNodeType.Value, FormType.Dip)]
        public bool? CompletePropertyDetailsNow
        {
            // This is a Dip-only value with a single Dip legacy field.
            get
            {
                return this._completePropertyDetailsNow;
            }

            set
            {
                this.SetField(ref this._completePropertyDetailsNow, value, () => this.CompletePropertyDetailsNow);
            }
        }

        /// <summary>
        /// Gets or sets a reference to the <see cref="PropertyDetails" /> model for this <see cref="Mortgage" />.
        /// </summary>
        public PropertyDetails Property
        {
            // This carries no form or legacy attributes. The constructor creates it, and the
            // setter is public.
            get
            {
                return this._property;
            }

            set
            {
                this.SetField(ref this._property, value, () => this.Property);
            }
        }

        /// <summary>
        /// Gets or sets the product group field.
        /// </summary>
        [Mandatory]
        [ProductTransfer]
        [KfiT7]
        public string ProductGroup
        {
            // This is mandatory, unlike ProductCode and ProductName, so an empty group is reported
            // as a validation error.
            get
            {
                return this._productGroup;
            }

            set
            {
                this.SetField(ref this._productGroup, value, () => this.ProductGroup);
            }
        }

        /// <summary>
        /// Gets or sets the product code field.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        public string ProductCode
        {
            get
            {
                return this._productCode;
            }

            set
            {
                this.SetField(ref this._productCode, value, () => this.ProductCode);
            }
        }

        /// <summary>
        /// Gets or sets the product name field.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public string ProductName
        {
            get
            {
                return this._productName;
            }

            set
            {
                this.SetField(ref this._productName, value, () => this.ProductName);
            }
        }

        /// <summary>
        /// Gets or sets the type of product field.
        /// </summary>
        [Dip]
        [Mandatory]
        [LegacyXmlMappingProperty("cmbTypeOfProduct", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlPadValueForTransform]
        public TypeOfProduct? TypeOfProduct
        {
            // This value is mandatory and mapped only for Dip. The value is padded before the
            // legacy transform.
            get
            {
                return this._typeOfProduct;
            }

            set
            {
                this.SetField(ref this._typeOfProduct, value, () => this.TypeOfProduct);
            }
        }

        /// <summary>
        /// Gets or sets the product interest rate field.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlMappingProperty("cmbProductInterestRate", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbProductInterestRate", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.BuyToLet)]
        public decimal? ProductInterestRate
        {
            // The same legacy field name serves Dip and buy-to-let FAF. Residential FAF has no mapping
            // for this value.
            get
            {
                return this._productInterestRate;
            }

            set
            {
                this.SetField(ref this._productInterestRate, value, () => this.ProductInterestRate);
            }
        }

        /// <summary>
        /// Gets or sets the alternate product requested field.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public bool? AlternateProductRequested
        {
            get
            {
                return this._alternateProductRequested;
            }

            set
            {
                this.SetField(ref this._alternateProductRequested, value, () => this.AlternateProductRequested);
            }
        }

        /// <summary>
        /// Gets or sets the loan to value.
        /// </summary>
        [Kfi]
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [XmlIgnore]
        [LegacyXmlMappingProperty("loanToValue", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        public decimal? LoanToValue
        {
            // XmlIgnore keeps this value out of System.Xml serialization. The legacy "loanToValue"
            // mapping is a separate attribute and still applies, so removing one does not affect
            // the other.
            get
            {
                return this._loanToValue;
            }

            set
            {
                this.SetField(ref this._loanToValue, value, () => this.LoanToValue);
            }
        }

        /// <summary>
        /// Gets or sets the alternate product code field.
        /// </summary>
        [Mandatory]
        [RegEx("[A-Za-z0-9]+", @"^[A-Z0-9]{4}[0-9]{3}$", "Product Scheme Code should be in the format aaaannn")]
        [Length(7)]
        [ProductTransfer]
        [KfiT7]
        public string AlternateProductCode
        {
            // Two rules apply to this value. It must be exactly 7 characters, and it must match
            // the anchored pattern of four uppercase letters or digits followed by three digits.
            // For example, "AB12345" passes, while "ab12345" fails on case and "ABCD12X" fails on
            // its last character. The Length and RegEx attributes must agree, since 4 + 3 = 7.
            get
            {
                return this._alternateProductCode;
            }

            set
            {
                this.SetField(ref this._alternateProductCode, value, () => this.AlternateProductCode);
            }
        }

        /// <summary>
        /// Gets or sets the alternate product field.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        public string AlternateProduct
        {
            get
            {
                return this._alternateProduct;
            }

            set
            {
                this.SetField(ref this._alternateProduct, value, () => this.AlternateProduct);
            }
        }

        /// <summary>
        /// Gets or sets the alternate product expiry date field.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        public DateTime? AlternateProductExpiryDate
        {
            get
            {
                return this._alternateProductExpiryDate;
            }

            set
            {
                this.SetField(ref this._alternateProductExpiryDate, value, () => this.AlternateProductExpiryDate);
            }
        }

        /// <summary>
        /// Gets or sets the additional borrowing.
        /// </summary>
        [LegacyXmlMappingIgnore]
        [ProductTransfer]
        [KfiT7]
        public AdditionalBorrowing AdditionalBorrowing
        {
            // This is excluded from all legacy mapping. The constructor creates it, but the setter
            // is public, so callers can replace it.
            get
            {
                return this._additionalBorrowing;
            }

            set
            {
                this.SetField(ref this._additionalBorrowing, value, () => this.AdditionalBorrowing);
            }
        }

        /// <summary>
        /// Gets or sets the fees.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        public Fees Fees
        {
            // The constructor creates this, and the setter is public.
            get
            {
                return this._fees;
            }

            set
            {
                this.SetField(ref this._fees, value, () => this.Fees);
            }
        }

        /// <summary>
        /// Gets or sets the is consumer buy to let.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("ynConsumerBuyToLet", LegacyXmlDataNodeType.Value, FormType.Unknown, IllustrationType.BuyToLet)]
        public bool? IsConsumerBuyToLet
        {
            // This value is excluded for KFI forms. The declared mapping applies to
            // buy-to-let illustrations.
            get
            {
                return this._isConsumerBuyToLet;
            }

            set
            {
                this.SetField(ref this._isConsumerBuyToLet, value, () => this.IsConsumerBuyToLet);
            }
        }

        /// <summary>
        /// Gets or sets the is last six month purchase.
        /// </summary>
        [BuyToLet]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("yesNoLast6monthsPurchase", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("yesNoPurchasedInLast6Months", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.BuyToLet)]
        public bool? IsLastSixMonthPurchase
        {
            // Dip and buy-to-let FAF each use a differently named legacy field for this value.
            get
            {
                return this._isLastSixMonthPurchase;
            }

            set
            {
                this.SetField(ref this._isLastSixMonthPurchase, value, () => this.IsLastSixMonthPurchase);
            }
        }

        /// <summary>
        /// Gets or sets the is let to buy.
        /// </summary>
        [BuyToLet]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("ynLetToBuy", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.BuyToLet)]
        public bool? IsLetToBuy
        {
            // Legacy mapping exists only for buy-to-let FAF.
            get
            {
                return this._isLetToBuy;
            }

            set
            {
                this.SetField(ref this._isLetToBuy, value, () => this.IsLetToBuy);
            }
        }

        /// <summary>
        /// Gets or sets the cashback incentive.
        /// </summary>
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("ynCashbackIncentive", LegacyXmlDataNodeType.Value, FormType.Faf)]
        public bool? CashbackIncentive
        {
            get
            {
                return this._cashbackIncentive;
            }

            set
            {
                this.SetField(ref this._cashbackIncentive, value, () => this.CashbackIncentive);
            }
        }

        /// <summary>
        /// Gets or sets the free legal service.
        /// </summary>
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("ynFreeLegalService", LegacyXmlDataNodeType.Value, FormType.Faf)]
        public bool? FreeLegalService
        {
            get
            {
                return this._freeLegalService;
            }

            set
            {
                this.SetField(ref this._freeLegalService, value, () => this.FreeLegalService);
            }
        }

        /// <summary>
        /// Gets or sets the previous application declined.
        /// </summary>
        /// <value>
        /// The previous application declined.
        /// </value>
        [Residential]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("yesNoAppDeclined", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        public bool? PreviousApplicationDeclined
        {
            // Legacy mapping exists only for residential FAF.
            get
            {
                return this._previousApplicationDeclined;
            }

            set
            {
                this.SetField(ref this._previousApplicationDeclined, value, () => this.PreviousApplicationDeclined);
            }
        }

        /// <summary>
        /// Gets or sets the repayment vehicles.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingCollection("RepaymentVehicle_List", FormType.Unknown)]
        public ModelCollection<RepaymentVehicle> RepaymentVehicles
        {
            // Repayment vehicles are mapped to "RepaymentVehicle_List" except on KFI
            // forms, which are ignored.
            get
            {
                return this._repaymentVehicles;
            }

            private set
            {
                this.SetField(ref this._repaymentVehicles, value, () => this.RepaymentVehicles);
            }
        }

        /// <summary>
        /// Gets or sets the sources of funding.
        /// </summary>
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingCollection("SourceOfFunding_list", FormType.Faf)]
        public ModelCollection<SourceOfFunding> SourcesOfFunding
        {
            // Legacy mapping exists only for FAF, under "SourceOfFunding_list".
            get
            {
                return this._sourcesOfFunding;
            }

            private set
            {
                this.SetField(ref this._sourcesOfFunding, value, () => this.SourcesOfFunding);
            }
        }

        /// <summary>
        /// This is an auto-property, so assignment does not go through SetField like the other
        /// members. Only the constructor assigns it. It is excluded from every legacy mapping.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlMappingIgnore]
        public ModelCollection<DeletedIibRepaymentVehicle> DeletedIibRepaymentVehicles { get; private set; }

        /// <summary>
        /// This is a stored flag. Nothing in this class sets it when RepaymentVehicles changes, so
        /// callers must keep it in step themselves.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        public bool? RepaymentVehiclesEdited
        {
            get
            {
                return this._repaymentVehiclesEdited;
            }

            set
            {
                this.SetField(ref this._repaymentVehiclesEdited, value, () => this.RepaymentVehiclesEdited);
            }
        }

        /// <summary>
        /// Gets or sets the deposits.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlIgnoreCollectionEvents]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingCollection("Deposit_list", FormType.Unknown)]
        public ModelCollection<Deposit> Deposits
        {
            // Legacy collection events are ignored for this list. It is excluded for KFI
            // forms and otherwise mapped to "Deposit_list".
            get
            {
                return this._deposits;
            }

            private set
            {
                this.SetField(ref this._deposits, value, () => this.Deposits);
            }
        }

        /// <summary>
        /// Gets or sets the total deposit amount.
        /// </summary>
        /// <value>
        /// The total deposit amount.
        /// </value>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("tbTotalDeposit", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        public decimal? TotalDepositAmount
        {
            // This total is held, not computed. Nothing here sums Deposits into it, so it has to
            // be updated together with the deposit list. It is excluded from legacy mapping for
            // KFI forms, even though a FormType.Unknown mapping is declared.
            get
            {
                return this._totalDepositAmount;
            }

            set
            {
                this.SetField(ref this._totalDepositAmount, value, () => this.TotalDepositAmount);
            }
        }

        /// <summary>
        /// Gets or sets the total deposit and loan amount.
        /// </summary>
        [Dip]
        [Faf]
        public decimal? TotalDepositAndLoanAmount
        {
            // This is also a stored value. It is not recalculated here from the deposits or the
            // loan amounts. It carries no legacy mapping.
            get
            {
                return this._totalDepositAndLoanAmount;
            }

            set
            {
                this.SetField(ref this._totalDepositAndLoanAmount, value, () => this.TotalDepositAndLoanAmount);
            }
        }

        /// <summary>
        /// Gets or sets the staged payments.
        /// </summary>
        [Dip]
        [Faf]
        [Kfi]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingCollection("StagedPayment_list", FormType.Dip)]
        [LegacyXmlMappingCollection("StagedPayment_list", FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public ModelCollection<StagedPayment> StagedPayments
        {
            // Unlike the other collections, this setter is public. The legacy list mapping exists
            // only for Dip and for residential FAF, and KFI forms are ignored.
            get
            {
                return this._stagedPayments;
            }

            set
            {
                this.SetField(ref this._stagedPayments, value, () => this.StagedPayments);
            }
        }

        /// <summary>
        /// Gets or sets the Kfi staged payment collection proxy.
        /// </summary>
        [Kfi]
        public KfiStagedPaymentCollectionProxy KfiStagedPaymentCollectionProxy
        {
            // The constructor builds this proxy over StagedPayments as it stood at construction.
            get
            {
                return this._kfiStagedPaymentCollectionProxy;
            }

            // The setter is public. Assigning a different proxy does not change StagedPayments.
            set
            {
                this.SetField(ref this._kfiStagedPaymentCollectionProxy, value, () => this.KfiStagedPaymentCollectionProxy);
            }
        }

        /// <summary>
        /// Gets or sets the total staged payments.
        /// </summary>
        [Dip]
        [Faf]
        [Kfi]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        [LegacyXmlMappingProperty("tbTotalStagedPayments", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        public int? TotalStagedPayments
        {
            // This count is stored separately from StagedPayments and is not derived from it. Its
            // legacy mapping is skipped for buy-to-let FAF, just as StagedPayments has no
            // buy-to-let FAF mapping.
            get
            {
                return this._totalStagedPayments;
            }

            set
            {
                this.SetField(ref this._totalStagedPayments, value, () => this.TotalStagedPayments);
            }
        }

        /// <summary>
        /// This carries no form, relevance or legacy mapping attributes, unlike the other values on
        /// this model.
        /// </summary>
        public bool? IsLendingIntoRetirement
        {
            get
            {
                return this._isLendingIntoRetirement;
            }

            set
            {
                this.SetField(ref this._isLendingIntoRetirement, value, () => this.IsLendingIntoRetirement);
            }
        }

        /// <summary>
        /// Returns true if this instance has validation errors, otherwise false.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                // Only RepaymentVehicles is checked in addition to the base result. Errors in the
                // other child models and collections count here only if base.HasErrors reports
                // them. RepaymentVehicles has a private setter and is assigned in the constructor.
                return base.HasErrors || this.RepaymentVehicles.HasErrors;
            }
        }
    }
}
