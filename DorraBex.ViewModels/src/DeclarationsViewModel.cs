/*
 * Backs the Declarations sub-tab by exposing yes/no declaration answers from the loan data model
 * and buy-to-let answers from its FinancialHistory child. Each answer property reads and writes
 * straight through to its model. The matching Visible property asks that model whether the field
 * is relevant. Show properties combine relevance with a true answer, and
 * HandleLocalPropertyChanged raises change notices for them when the answer changes. A command
 * hands the buy-to-let count to a warning dialog service, and the service's close callback
 * surfaces as the CloseRequested event, which DipFormViewModel subscribes to.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Services;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities.ServiceLocation;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    public class DeclarationsViewModel : SubTabViewModelBase
    {
        /// <summary>
        /// Key under which the FinancialHistory child is registered; the Passthrough attributes on
        /// the buy-to-let properties use the same key, so the two must stay equal.
        /// </summary>
        private const string ModelFinancialHistory = "FinancialHistory";

        private readonly NewLoanDataModel _newLoanDataModel;
        private readonly FinancialHistory _financialHistoryDataModel;
        /// <summary>
        /// Form handed to the warning dialog service together with the current count.
        /// </summary>
        private readonly IFormViewModel _formViewModel;
        private readonly IHowManyBtlsWarningDialogService _howManyBtlsWarningDialogService;

        /// <summary>
        /// Bound by the view to run HandleHowManyBtlsValidated; the command parameter is ignored.
        /// </summary>
        public ICommand HandleHowManyBtlsValidatedCommand { get; set; }

        /// <summary>
        /// Raised when the dialog service invokes OnCloseRequested as its callback.
        /// </summary>
        public event Action CloseRequested;

        public DeclarationsViewModel(IFormViewModel formViewModel, NewLoanDataModel newLoanDataModel)
        {
            _formViewModel = formViewModel;

            // The whole loan model is registered under an empty key, matching the Passthrough("")
            // attributes below, and the returned instance is kept for direct access.
            _newLoanDataModel = RegisterDataModel("", newLoanDataModel);
            _financialHistoryDataModel = RegisterDataModel(ModelFinancialHistory, newLoanDataModel.FinancialHistory);
            // The service is taken from the service locator instead of the constructor, and Reset
            // is called on it before the command can show any dialog.
            _howManyBtlsWarningDialogService = ServiceLocator.Instance.Resolve<IHowManyBtlsWarningDialogService>();
            _howManyBtlsWarningDialogService.Reset();
            HandleHowManyBtlsValidatedCommand = new DelegateCommand(o => { HandleHowManyBtlsValidated(); });
        }

        [Passthrough("")]
        public bool? IsSharedOwnership
        {
            get { return _newLoanDataModel.IsSharedOwnership; }
            set { _newLoanDataModel.IsSharedOwnership = value; }
        }

        public bool IsSharedOwnershipVisible
        {
            // Visible reports only whether the model considers the field relevant, looked up by
            // the property name taken from the lambda; it ignores the current answer.
            get { return _newLoanDataModel.IsRelevant(StringUtils.StringFrom.Expr<bool?>(() => _newLoanDataModel.IsSharedOwnership)); }
        }

        [Passthrough("")]
        public bool? IsCustomBuild
        {
            get { return _newLoanDataModel.IsCustomBuild; }
            set { _newLoanDataModel.IsCustomBuild = value; }
        }

        public bool IsCustomBuildVisible
        {
            get { return _newLoanDataModel.IsRelevant(StringUtils.StringFrom.Expr<bool?>(() => _newLoanDataModel.IsCustomBuild)); }
        }

        [Passthrough("")]
        public bool? IsUpfrontPrimaryResidence
        {
            get { return _newLoanDataModel.IsUpfrontPrimaryResidence; }
            set { _newLoanDataModel.IsUpfrontPrimaryResidence = value; }
        }

        public bool IsUpfrontPrimaryResidenceVisible
        {
            get { return _newLoanDataModel.IsRelevant(StringUtils.StringFrom.Expr<bool?>(() => _newLoanDataModel.IsUpfrontPrimaryResidence)); }
        }

        [Passthrough("")]
        public bool? IsEitherApplicantGuarantor
        {
            get { return _newLoanDataModel.IsEitherApplicantGuarantor; }
            set { _newLoanDataModel.IsEitherApplicantGuarantor = value; }
        }

        public bool IsEitherApplicantGuarantorVisible
        {
            get { return _newLoanDataModel.IsRelevant(StringUtils.StringFrom.Expr<bool?>(() => _newLoanDataModel.IsEitherApplicantGuarantor)); }
        }

        // Show/Hide properties via IsRelevant
        public bool ShowSharedOwnership
        {
            // Shown only when the question is relevant and answered yes; a null or false answer
            // hides the dependent content, so relevant plus null gives false.
            get { return _newLoanDataModel.IsRelevant(StringUtils.StringFrom.Expr<bool?>(() => _newLoanDataModel.IsSharedOwnership)) && IsSharedOwnership == true; }
        }

        public bool ShowCustomBuild
        {
            get { return _newLoanDataModel.IsRelevant(StringUtils.StringFrom.Expr<bool?>(() => _newLoanDataModel.IsCustomBuild)) && IsCustomBuild == true; }
        }

        [Passthrough(ModelFinancialHistory), Label("Do any of the applicants have buy-to-let mortgaged properties?")]
        public bool? HasMortgagedBtls
        {
            get { return _financialHistoryDataModel.HasMortgagedBtls; }
            set { _financialHistoryDataModel.HasMortgagedBtls = value; }
        }

        public bool HasMortgagedBtlsVisible
        {
            get { return _financialHistoryDataModel.IsRelevant(StringUtils.StringFrom.Expr<bool?>(() => _financialHistoryDataModel.HasMortgagedBtls)); }
        }

        [Passthrough(ModelFinancialHistory), Label("How many buy-to-let mortgaged properties on completion of this loan?")]
        public int? HowManyBtls
        {
            get { return _financialHistoryDataModel.HowManyBtls; }
            set { _financialHistoryDataModel.HowManyBtls = value; }
        }

        public bool HowManyBtlsVisible
        {
            get { return _financialHistoryDataModel.IsRelevant(StringUtils.StringFrom.Expr<int?>(() => _financialHistoryDataModel.HowManyBtls)); }
        }

        /// <summary>
        /// Show properties are computed and raise no change notice of their own, so this handler
        /// re-raises them when the answer they depend on changes. Names are built from lambdas, so
        /// they follow property renames.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            //react when the shary ownership radio button gets toggled
            if (args.PropertyName == StringUtils.StringFrom.Expr<bool?>(() => IsSharedOwnership))
            {
                OnPropertyChanged(StringUtils.StringFrom.Expr <bool>(()=> ShowSharedOwnership));
            }
            else if (args.PropertyName == StringUtils.StringFrom.Expr<bool?>(() => IsCustomBuild))
            {
                OnPropertyChanged(StringUtils.StringFrom.Expr<bool>(() => ShowCustomBuild));
            }
        }

        /// <summary>
        /// Passes the current count, which may be null, together with the form and OnCloseRequested
        /// as the callback, to the dialog service.
        /// </summary>
        private void HandleHowManyBtlsValidated()
        {
            _howManyBtlsWarningDialogService.ShowDialogForInvalidValue(
                HowManyBtls, _formViewModel, OnCloseRequested);
        }

        private void OnCloseRequested()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null reference.
            var handler = CloseRequested;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
