/*
 * Presents the financial history step of a product transfer. It passes yes/no answers through to
 * the FinancialHistory sub-models and hosts child view models for credit commitments, arrears,
 * bankruptcies, court judgements and other properties. The constructor registers three sub-models
 * under names that the Passthrough attributes refer to, and registers the child view models with
 * RegisterChildViewModelButIgnore. HasErrors combines one answer from each sub-model with
 * HowManyBtls. A command runs the buy-to-let warning dialog service, which is reset when this view
 * model is built and raises CloseRequested through the callback it is given.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.FinancialDetails;
using DorraBex.ViewModels.Services;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;
namespace DorraBex.ViewModels.ProductTransfer
{
    public class ProductTransferFinancialHistoryViewModel : SubTabViewModelBase
    {
        #region Fields

        /// <summary>
        /// These names key the registered data models and must match the names given to the
        /// Passthrough attributes; HasLoans and HasArrears use literal strings equal to the second
        /// and third constants.
        /// </summary>
        private const string OtherPropertiesDataModel = "OtherProperties";
        private const string CreditCommitmentsDataModel = "CreditCommitments";
        private const string ArrearsDataModel = "Arrears";

        private readonly FinancialHistory _model;
        private readonly IFormViewModel _formViewModel;
        private readonly IHowManyBtlsWarningDialogService _howManyBtlsWarningDialogService;
        private readonly OtherProperties _otherPropertiesDataModel;
        private readonly CreditCommitments _creditCommitmentsDataModel;
        private readonly PastArrears _arrearsDataModel;
        private CreditCommitmentsViewModel _creditCommitments;
        private ArrearsViewModel _arrears;
        private BankruptciesViewModel _bankruptcies;
        private CourtJudgementsViewModel _courtJudgements;
        private OtherPropertiesViewModel _otherProperties;

        #endregion

        #region Constructor

        public ProductTransferFinancialHistoryViewModel(IFormViewModel formViewModel, FinancialHistory model, FormMetadata metadata) : base(model)
        {
            _model = model;
            _formViewModel = formViewModel;

            // The returned instances are kept so the pass-through answers can read and write them
            // directly.
            _otherPropertiesDataModel = RegisterDataModel(OtherPropertiesDataModel, model.OtherProperties);
            _creditCommitmentsDataModel = RegisterDataModel(CreditCommitmentsDataModel, model.CreditCommitments);
            _arrearsDataModel = RegisterDataModel(ArrearsDataModel, model.Arrears);

            // Credit commitments get the metadata passed in, while other properties below get the
            // form view model's Metadata.
            CreditCommitments = RegisterChildViewModelButIgnore(new CreditCommitmentsViewModel(model.CreditCommitments, metadata), () => CreditCommitments);
            Arrears = RegisterChildViewModelButIgnore(new ArrearsViewModel(model.Arrears), () => Arrears);
            Bankruptcies = RegisterChildViewModelButIgnore(new BankruptciesViewModel(model.Bankruptcies), () => Bankruptcies);
            CourtJudgements = RegisterChildViewModelButIgnore(new CourtJudgementsViewModel(model.CourtJudgements), () => CourtJudgements);
            OtherProperties = RegisterChildViewModelButIgnore(new OtherPropertiesViewModel(model.OtherProperties, _formViewModel.Metadata), () => OtherProperties);

            _howManyBtlsWarningDialogService = ServiceLocator.Instance.Resolve<IHowManyBtlsWarningDialogService>();
            // The service comes from the shared locator and is reset each time this view model is
            // built.
            _howManyBtlsWarningDialogService.Reset();
            // The command ignores its argument; each execution runs the dialog check against the
            // current HowManyBtls.
            HandleHowManyBtlsValidatedCommand = new DelegateCommand(o => HandleHowManyBtlsValidated());
        }

        #endregion

        #region Public Properties

        // HowManyBtls
        [Passthrough]
        [Label("How many buy-to-let mortgaged properties on completion of this loan?")]
        public int? HowManyBtls
        {
            get { return _model.HowManyBtls; }
            set { _model.HowManyBtls = value; }
        }

        // Hide the field if the property is not relevant
        [CollapseWhenInvisible]
        public bool HowManyBtlsVisible
        {
            // Hidden and collapsed whenever the data model's rules mark the count as not relevant.
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.HowManyBtls)); }
        }

        // Clone IsPortfolioLandlord flag to update UI
        [Passthrough]
        [Label("Portfolio Landlord")]
        public bool? IsPortfolioLandlord
        {
            // There is no setter, so this flag can only be shown here, not changed.
            get { return _model.IsPortfolioLandlord; }
        }

        // Has loans
        [Passthrough("CreditCommitments")]
        [Label("Does the applicant have any outstanding loans or credit card debt?")]
        public bool? HasLoans
        {
            get { return _creditCommitmentsDataModel.HasLoans; }
            set { _creditCommitmentsDataModel.HasLoans = value; }
        }

        [PrintFormIgnore]
        public CreditCommitmentsViewModel CreditCommitments
        {
            get { return _creditCommitments; }
            set { SetField(ref _creditCommitments, value, () => CreditCommitments); }
        }

        // Has arrears
        [Passthrough("Arrears")]
        [Label("Has your customer been one month or more in arrears?")]
        public bool? HasArrears
        {
            get { return _arrearsDataModel.HasArrears; }
            set { _arrearsDataModel.HasArrears = value; }
        }

        [PrintFormIgnore]
        public ArrearsViewModel Arrears
        {
            get { return _arrears; }
            set { SetField(ref _arrears, value, () => Arrears); }
        }

        [PrintFormIgnore]
        public BankruptciesViewModel Bankruptcies
        {
            get { return _bankruptcies; }
            set { SetField(ref _bankruptcies, value, () => Bankruptcies); }
        }

        [PrintFormIgnore]
        public CourtJudgementsViewModel CourtJudgements
        {
            get { return _courtJudgements; }
            set { SetField(ref _courtJudgements, value, () => CourtJudgements); }
        }

        // Has OtherProperties
        [Passthrough(OtherPropertiesDataModel)]
        [Label("Does the applicant(s) have any mortgaged or mortgage-free properties?")]
        public bool? HasOtherProperties
        {
            get { return _otherPropertiesDataModel.HasOtherProperties; }
            set { _otherPropertiesDataModel.HasOtherProperties = value; }
        }

        [PrintFormIgnore]
        public OtherPropertiesViewModel OtherProperties
        {
            get { return _otherProperties; }
            set { SetField(ref _otherProperties, value, () => OtherProperties); }
        }
        #endregion

        #region Public methods
        // The tab only has errors if this VM has errors or any sub VMs encapsulated within it have errors
        public override bool HasErrors
        {
            // The getter checks one named property per sub-model, being each sub-model's top-level
            // yes/no answer, plus HowManyBtls on the financial history model itself.
            get { return
                    _model.CreditCommitments.HasError(StringFrom.Expr(() => _model.CreditCommitments.HasLoans))
                    || _model.Arrears.HasError(StringFrom.Expr(() => _model.Arrears.HasArrears))
                    || _model.Bankruptcies.HasError(StringFrom.Expr(() => _model.Bankruptcies.HasBankruptcy))
                    || _model.CourtJudgements.HasError(StringFrom.Expr(() => _model.CourtJudgements.HasJudgements))
                    || _model.OtherProperties.HasError(StringFrom.Expr(() => _model.OtherProperties.HasOtherProperties))
                    || _model.HasError(StringFrom.Expr(() => HowManyBtls));
            }
        }

        #endregion

        #region Local property handlers

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        { }

        #endregion

        #region Private methods

        private void HandleHowManyBtlsValidated()
        {
            // The service gets the current count, the form view model and OnCloseRequested, so it
            // can raise CloseRequested through that callback.
            _howManyBtlsWarningDialogService.ShowDialogForInvalidValue(HowManyBtls, _formViewModel, OnCloseRequested);
        }

        private void OnCloseRequested()
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot lead to invoking null.
            Action handler = CloseRequested;
            if (handler != null)
            {
                handler();
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Raised only through OnCloseRequested, which is the callback handed to the warning dialog
        /// service.
        /// </summary>
        public event Action CloseRequested;
        #endregion
        
        #region Validation

        public ICommand HandleHowManyBtlsValidatedCommand { get; set; }
        #endregion
    }
}
