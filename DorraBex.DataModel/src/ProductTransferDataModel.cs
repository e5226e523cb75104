using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;
using DorraBex.Framework.RuleEngine;
using DorraBex.DataModel.ProductTransfer;

namespace DorraBex.DataModel
{
    /// <summary>
    /// Product Transfer Data Model.
    /// </summary>
    public class ProductTransferDataModel : ModelBase, IExposeMetadata, IRuleEngineAttached
    {
        #region Fields

        private FormMetadata _metadata;
        private ModelCollection<Applicant> _applicants;
        private ExistingMortgage _currentMortgage;
        private Mortgage _newMortgage;
        private bool? _currentMortgageRequiresChange;
        private DateTime? _preferredReviewDate;
        private bool? _advisedSale;
        private NonAdvisedReason? _nonAdvisedReason;
        private CustomerEnquiry _customerEnquiry;
        private bool? _isConsumerBtl;
        private bool? _isHelpToBuy;
        private String _valuationNotes;
        private bool? _requiresAdditionalBorrowing;
        private String _propertyChargesNotes;
        private BtlDetails _btlDetails;
        private FinancialHistory _financialHistory;
        private FinancialSituation _financialSituation;
        private bool? _interestOnlyFeeApplicable;
        private bool? _declarationConfirmed;
        private bool? _detailsRetrieved;
        private int? _applicantCount;
        private bool? _isTermChanging;
        private bool? _isRepaymentMethodChanging;
        private bool? _isStraightBalanceSwap;
        private bool? _isStaff;
        private bool? _rulesAreBound;
        private int? _numberOwnMortgages;
        private int? _numberNonOwnMortgages;
        private int? _unsecuredPayment;
        private int? _combinedIncome;

        #endregion

        #region Bound Properties
        
        #region Request
        /// <summary>
        /// The number of own mortgages.
        /// </summary>
        public int? NumberOwnMortgages
        {
            get { return _numberOwnMortgages; }
            set
            {
                SetField(ref _numberOwnMortgages, value, () => NumberOwnMortgages);
            }
        }

        /// <summary>
        /// The number of non-own mortgages.
        /// </summary>
        public int? NumberNonOwnMortgages
        {
            get { return _numberNonOwnMortgages; }
            set
            {
                SetField(ref _numberNonOwnMortgages, value, () => NumberNonOwnMortgages);
            }
        }

        /// <summary>
        /// Do the customer details need to be manually retrieved
        /// </summary>
        [XmlIgnore, ProductTransfer, KfiT7]
        public bool? DetailsRetrieved
        {
            get { return _detailsRetrieved; }
            set
            {
                SetField(ref _detailsRetrieved, value, () => DetailsRetrieved);
                // The applicant count and the joint flag are refreshed on every set, even when the
                // value is unchanged. This needs Applicants and Metadata to be non-null, so the
                // property must not be set before the constructor creates them.
                RefreshApplicantCount();
            }
        }

        /// <summary>
        /// Is the customer a consumer BTL.
        /// </summary>
        [Mandatory, ProductTransfer, KfiT7]
        public bool? IsConsumerBtl
        {
            get { return _isConsumerBtl; }
            set
            {
                SetField(ref _isConsumerBtl, value, () => IsConsumerBtl);
            }
        }

        /// <summary>
        /// Is the customer a help to buy.
        /// </summary>
        [Mandatory, ProductTransfer, KfiT7]
        public bool? IsHelpToBuy
        {
            get { return _isHelpToBuy; }
            set
            {
                SetField(ref _isHelpToBuy, value, () => IsHelpToBuy);
            }
        }

        /// <summary>
        /// Detailed Messaging information.
        /// </summary>
        [ProductTransfer, KfiT7]
        public CustomerEnquiry CustomerEnquiry
        {
            get { return _customerEnquiry; }
            set
            {
                SetField(ref _customerEnquiry, value, () => CustomerEnquiry);
            }
        }

        /// <summary>
        /// Application information for each applicant.
        /// </summary>
        public ModelCollection<Applicant> Applicants
        {
            get { return _applicants; }
            // The collection is set only in the constructor, so Applicants keeps one instance for
            // the life of the model.
            private set
            {
                SetField(ref _applicants, value, () => Applicants);
            }
        }

        /// <summary>
        /// Information about the current mortgage.
        /// </summary>
        public ExistingMortgage CurrentMortgage
        {
            get { return _currentMortgage; }
            set
            {
                SetField(ref _currentMortgage, value, () => CurrentMortgage);
            }
        }

        /// <summary>
        /// Information about the new mortgage.
        /// </summary>
        public Mortgage NewMortgage
        {
            get { return _newMortgage; }
            set
            {
                if (_newMortgage != null)
                {
                    _newMortgage.LoanElements.PropertyChanged -= NewMortgageElementOnPropertyChanged;
                }
                SetField(ref _newMortgage, value, () => NewMortgage);
                if (_newMortgage != null)
                {
                    _newMortgage.LoanElements.PropertyChanged += NewMortgageElementOnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Information about the applicants financial history.
        /// </summary>
        [ProductTransfer, KfiT7]
        public FinancialHistory FinancialHistory
        {
            get { return _financialHistory; }
            set
            {
                SetField(ref _financialHistory, value, () => FinancialHistory);
            }
        }

        /// <summary>
        /// Information about the applicants financial situation.
        /// </summary>
        public FinancialSituation FinancialSituation
        {
            get { return _financialSituation; }
            set
            {
                SetField(ref _financialSituation, value, () => FinancialSituation);
            }
        }

        /// <summary>
        /// BTL related information
        /// </summary>
        [ProductTransfer, KfiT7]
        public BtlDetails BtlDetails
        {
            get { return _btlDetails; }
            set
            {
                SetField(ref _btlDetails, value, () => BtlDetails);
            }
        }
        #endregion
        #region System Determined
        /// <summary>
        /// Is there an interest only fee based on the loan elements.
        /// </summary>
        public bool? InterestOnlyFeeApplicable
        {
            get { return _interestOnlyFeeApplicable; }
            // Only the repayment-method handler sets this, so it stays at its initial value until
            // a new loan element's repayment method changes.
            private set
            {
                SetField(ref _interestOnlyFeeApplicable, value, () => InterestOnlyFeeApplicable);
            }
        }
        #endregion

        #region Request Change
        /// <summary>
        /// Can the current mortgage be changed.
        /// </summary>
        [Mandatory]
        public bool? CurrentMortgageRequiresChange
        {
            get { return _currentMortgageRequiresChange; }
            set
            {
                SetField(ref _currentMortgageRequiresChange, value, () => CurrentMortgageRequiresChange);
            }
        }

        /// <summary>
        /// When is the future review date.
        /// </summary>
        [Mandatory]
        public DateTime? PreferredReviewDate
        {
            get { return _preferredReviewDate; }
            set
            {
                SetField(ref _preferredReviewDate, value, () => PreferredReviewDate);
            }
        }

        /// <summary>
        /// If the mortgage request is advised.
        /// </summary>
        [Mandatory]
        public bool? AdvisedSale
        {
            get { return _advisedSale; }
            set
            {
                SetField(ref _advisedSale, value, () => AdvisedSale);
            }
        }

        /// <summary>
        /// Reason that this mortgage request is not advised.
        /// </summary>
        [Mandatory]
        public NonAdvisedReason? NonAdvisedReason
        {
            get { return _nonAdvisedReason; }
            set
            {
                SetField(ref _nonAdvisedReason, value, () => NonAdvisedReason);
            }
        }
        #endregion
        #region Request Further Borrowing

        /// <summary>
        /// Valuation notes for the request.
        /// </summary>
        [Length(0, 255), Mandatory]
        public String ValuationNotes
        {
            get { return _valuationNotes; }
            set
            {
                SetField(ref _valuationNotes, value, () => ValuationNotes);
            }
        }

        /// <summary>
        /// Flag to determine if there is additional borrowing required.
        /// </summary>
        [Mandatory]
        public bool? RequiresAdditionalBorrowing
        {
            get { return _requiresAdditionalBorrowing; }
            set
            {
                SetField(ref _requiresAdditionalBorrowing, value, () => RequiresAdditionalBorrowing);
            }
        }

        /// <summary>
        /// Notes about any charges against the mortgage property.
        /// </summary>
        [Length(0, 255), ProductTransfer, KfiT7]
        public String PropertyChargesNotes
        {
            get { return _propertyChargesNotes; }
            set
            {
                SetField(ref _propertyChargesNotes, value, () => PropertyChargesNotes);
            }
        }
        #endregion
        #region Confirmation

        /// <summary>
        /// Have we confirmed all the details are correct.
        /// </summary>
        [Mandatory, ProductTransfer, KfiT7]
        public bool? DeclarationConfirmed
        {
            get { return _declarationConfirmed; }
            set
            {
                SetField(ref _declarationConfirmed, value, () => DeclarationConfirmed);
            }
        }
        #endregion

        #endregion

        #region System Data

        /// <summary>
        /// Form section metadata.
        /// </summary>
        public FormMetadata Metadata
        {
            get { return _metadata; }
            set
            {
                SetField(ref _metadata, value, () => Metadata);
            }
        }

        /// <summary>
        /// The number of applicants (0, 1 or 2).
        /// </summary>
        public int? ApplicantCount
        {
            get { return _applicantCount; }
            // Only RefreshApplicantCount sets this, so it cannot be set apart from
            // Metadata.IsJoint.
            private set
            {
                SetField(ref _applicantCount, value, () => ApplicantCount);
            }
        }

        /// <summary>
        /// Flag to determine if the term is changing in the request.
        /// </summary>
        public bool? IsTermChanging
        {
            get { return _isTermChanging; }
            set
            {
                SetField(ref _isTermChanging, value, () => IsTermChanging);
            }
        }

        /// <summary>
        /// Flag to determine if the repayment method is changing in the request.
        /// </summary>
        public bool? IsRepaymentMethodChanging
        {
            get { return _isRepaymentMethodChanging; }
            set
            {
                SetField(ref _isRepaymentMethodChanging, value, () => IsRepaymentMethodChanging);
            }
        }

        /// <summary>
        /// Flag to determine if the request is straight balanced swap.
        /// </summary>
        public bool? IsStraightBalanceSwap
        {
            get { return _isStraightBalanceSwap; }
            set
            {
                SetField(ref _isStraightBalanceSwap, value, () => IsStraightBalanceSwap);
            }
        }

        /// <summary>
        /// Flag to determine if the customer provided is staff
        /// </summary>
        public bool? IsStaff
        {
            get { return _isStaff; }
            set
            {
                SetField(ref _isStaff, value, () => IsStaff);
            }
        }

        /// <summary>
        /// The unsecured payment amount.
        /// </summary>
        public int? UnsecuredPayment
        {
            get { return _unsecuredPayment; }
            set
            {
                SetField(ref _unsecuredPayment, value, () => UnsecuredPayment);
            }
        }

        /// <summary>
        /// The combined income of the applicants.
        /// </summary>
        [XmlIgnore]
        public int? CombinedIncome
        {
            get { return _combinedIncome; }
            set
            {
                SetField(ref _combinedIncome, value, () => CombinedIncome);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the data model that initialises the sub-objects.
        /// </summary>
        public ProductTransferDataModel()
            : base(null)
        {
            // The configuration may not be registered; when Resolve gives null the arrears count
            // falls back to 10, and that value is passed to FinancialHistory.
            IDataModelConfiguration configuration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            int arrearsCount = configuration == null ? 10 : configuration.MaximumArrearsCount;

            // Metadata must exist before RefreshApplicantCount runs, because that method writes
            // Metadata.IsJoint.
            Metadata = new FormMetadata(this);
            // Applicants must be created before RefreshApplicantCount and SetDefaults, which both
            // read it.
            Applicants = ModelCollection<Applicant>.CreateAndPopulate(this, 1, 2);
            CurrentMortgage = new ExistingMortgage(this);
            NewMortgage = new Mortgage(this);
            CustomerEnquiry = new CustomerEnquiry(this);
            BtlDetails = new BtlDetails(this);
            // FinancialHistory is the only sub-object that receives the arrears count.
            FinancialHistory = new FinancialHistory(this, arrearsCount);
            FinancialSituation = new FinancialSituation(this);

            // The order matters: the sub-objects are built first, then Clear, then the count and
            // defaults. SetDefaults runs after Clear, so its values are the last ones written
            // during construction.
            Clear();
            RefreshApplicantCount();
            SetDefaults();

            // The handler is attached only to the new mortgage's loan elements, and the NewMortgage
            // setter moves it when the mortgage is replaced. So the fee flag is recalculated only when a new-mortgage repayment
            // method changes, never when the current mortgage's elements change.
            NewMortgage.LoanElements.PropertyChanged -= NewMortgageElementOnPropertyChanged;
            NewMortgage.LoanElements.PropertyChanged += NewMortgageElementOnPropertyChanged;
        }
        #endregion

        /// <summary>
        /// Refresh applicant count.
        /// </summary>
        private void RefreshApplicantCount()
        {
            // ApplicantCount tracks Applicants.Count only when this method runs, which is in the
            // constructor and when DetailsRetrieved is set.
            ApplicantCount = Applicants.Count;

            // Joint only for two or more applicants. A count of 2 gives true, and a count of 1 or
            // 0 gives false.
            Metadata.IsJoint = ApplicantCount > 1;
        }

        /// <summary>
        /// Set the default data in the model where appropriate.
        /// </summary>
        private void SetDefaults()
        {
            // Every employment of every applicant defaults to UK addresses, for both the employer
            // and the contract address.
            foreach (Applicant applicant in Applicants.AllItemsForLegacy)
            {
                foreach(EmploymentDetails employment in applicant.Employments.AllItemsForLegacy)
                {
                    employment.EmployerAddress.IsUkAddress = true;
                    employment.ContractAddress.IsUkAddress = true;
                }
            }
        }

        private void NewMortgageElementOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name comes from nameof, so renaming RepaymentMethod keeps this
            // comparison in step.
            if (e.PropertyName == nameof(LoanElement.RepaymentMethod))
            {
                InterestOnlyFeeApplicable = IsInterestOnlyFeeApplicable();
            }
        }

        /// <summary>
        /// Pairs loan elements by index. The fee applies if any current element on capital and
        /// interest moves to part and part or interest only. Example: current [CapitalAndInterest,
        /// InterestOnly] and new [InterestOnly] gives true from index 0. No loan elements gives
        /// false. The result is never null.
        /// </summary>
        private bool? IsInterestOnlyFeeApplicable()
        {
            var feeApplicable = false;

            for (int i = 0; i < CurrentMortgage.LoanElements.Count; i++)
            {
                // A current element with no new element at the same index is skipped. New elements
                // beyond the current count are never examined.
                if (i >= NewMortgage.LoanElements.Count)
                {
                    continue;
                }

                if (CurrentMortgage.LoanElements[i].RepaymentMethod == RepaymentMethod.CapitalAndInterest &&
                    (NewMortgage.LoanElements[i].RepaymentMethod == RepaymentMethod.PartAndPart ||
                     NewMortgage.LoanElements[i].RepaymentMethod == RepaymentMethod.InterestOnly))
                {
                    feeApplicable = true;
                }
            }

            return feeApplicable;
        }

        bool IRuleEngineAttached.IsRuleEngineAttached
        {
            // An unset value reads as false, never null.
            get { return _rulesAreBound ?? false; }
            set
            {
                // Don't let this potentially misleading property cause interactivity
                // to happen in the front end.
                if (_rulesAreBound ?? false)
                {
                    return;
                }

                // Any value can be stored while the flag is unset or false. Once true, later sets,
                // including false, are ignored for the life of the object.
                _rulesAreBound = value;
            }
        }
    }
}
