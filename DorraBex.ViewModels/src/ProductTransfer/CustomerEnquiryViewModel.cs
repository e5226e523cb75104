/*
 * Drives the customer enquiry step of a product transfer. It collects an account number and
 * surname through the nested search view model, along with the buy-to-let and help-to-buy answers.
 * When Retrieve runs, it asks the intermediary platform for the mortgage account and then the
 * mortgage detail, maps both into the shared ProductTransferDataModel and marks the details as
 * retrieved. Busy, the validation state and DetailsRetrieved together decide whether the retrieve
 * command is enabled. Separately, edits to each current-mortgage loan element are copied onto the
 * new-mortgage loan element at the same index.
 */
namespace DorraBex.ViewModels.ProductTransfer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using DorraBex.DataModel;
    using DorraBex.Framework.Interfaces;
    using DorraBex.Framework.Services;
    using DorraBex.Framework.Validation.Attributes;
    using DorraBex.RemoteServices.IntermediaryPlatform;
    using DorraBex.RemoteServices.Mapping;
    using DorraBex.Registration.Core;
    using DorraBex.Utilities;
    using DorraBex.Utilities.Logging;
    using DorraBex.Utilities.ServiceLocation;
    using DorraBex.Utilities.Tasks;
    using DorraBex.ViewModels.Services;
    using DorraBex.ViewModels.Shared;
    using DorraBex.ViewModels.Tabs;
    using System.Windows.Forms;
    using System.Windows.Input;
    using DorraBex.DataModel.Enums;
    using StringUtils = DorraBex.Utilities.StringUtils;

    public class CustomerEnquiryViewModel : SubTabViewModelBase, IDisposable
    {
        /// <summary>
        /// Passed to IntermediaryRoutesViewModel as the permission level it works against.
        /// </summary>
        private const FsaPermissionLevel RequiredFsaPermissionLevel = FsaPermissionLevel.Level0;
        /// <summary>
        /// Compared with IntermediaryPlatformException.Code in the exception callback to choose the
        /// not-found message, and to keep the step open rather than requesting a close.
        /// </summary>
        private const string ErrorCodeNotFound = "B043";
        /// <summary>
        /// Thrown by the prohibited-permissions check in RetrieveAccountDetails; any code other
        /// than ErrorCodeNotFound gets the blocked message and a close request.
        /// </summary>
        private const string ErrorCodeBlocked = "B044";

        private readonly ProductTransferDataModel _model;
        private readonly IModalDialogService _dialogService;
        private CustomerEnquirySearchViewModel _search;

        private bool _busy;
        private IntermediaryRoutesViewModel _intermediaryRoutes;
        private ITaskRepetitionFactory _taskRepetitionFactory;
        /// <summary>
        /// Replaced on every retrieve and kept only so Dispose can dispose the latest one.
        /// </summary>
        private TaskRepetitionLimiter<EnquiryResult> _retrieveDetailsTask;
        private readonly IProductSelectionViewModel _productSelectionViewModel;

        public event Action CloseRequested;

        public DelegateCommand CloseCommand { get; set; }

        public DelegateCommand RetrieveDetailsCommand { get; private set; }

        public CustomerEnquiryViewModel(ProductTransferDataModel model, ITaskRepetitionFactory taskRepetitionFactory, IProductSelectionViewModel productSelectionViewModel)
            : base(model)
        {
            _model = model;
            // The search view model is told it is a new enquiry when the metadata SaveId is null
            // or whitespace, which is what enables account number editing.
            Search = RegisterChildViewModel(new CustomerEnquirySearchViewModel(_model.CustomerEnquiry, string.IsNullOrWhiteSpace(model.Metadata.SaveId)), () => Search);
            IntermediaryRoutes = RegisterChildViewModel(new IntermediaryRoutesViewModel(_model.Metadata, RequiredFsaPermissionLevel), () => IntermediaryRoutes);
            // Enabled only with no errors, details not yet retrieved (null counts as not
            // retrieved) and not busy, so after a successful retrieval it stays disabled.
            RetrieveDetailsCommand = new DelegateCommand(
                _ => RetrieveAccountDetails(),
                o => !HasErrors && !_model.DetailsRetrieved.GetValueOrDefault() && !Busy);
            // Error changes on this view model and on the search child both re-query CanExecute;
            // Busy changes are handled in HandleLocalPropertyChanged.
            ErrorsChanged +=
                (sender, args) =>
                {
                    RetrieveDetailsCommand.RaiseCanExecuteChanged();
                };
            Search.ErrorsChanged +=
                (sender, args) =>
                {
                    RetrieveDetailsCommand.RaiseCanExecuteChanged();
                };

            // Only elements present now are hooked here; later additions are hooked in
            // HandleExistingLoanElementAdded.
            foreach (var loanElement in _model.CurrentMortgage.LoanElements)
            {
                loanElement.PropertyChanged += ExistingElementOnPropertyChanged;
            }

            _model.CurrentMortgage.LoanElements.CollectionChanged +=
                (o, args) =>
                {
                    HandleExistingLoanElementAdded(args);
                };
            _dialogService = ServiceLocator.Instance.Resolve<IModalDialogService>();
            _taskRepetitionFactory = taskRepetitionFactory;
            _productSelectionViewModel = productSelectionViewModel;
        }

        public override void InitButtons()
        {
            Buttons = new List<INavigationBarControl>
                      {
                          new NavigationTextBlock("Please note that if any of your client(s) income is not denominated in GBP/£Sterling, do not proceed online, please call your dedicated regional service team, where one of our advisors will be happy to help.", 550),
                          new ButtonGroupButton("_Retrieve", RetrieveDetailsCommand)
                      };
        }

        [Passthrough]
        [Label("Is this application a consumer buy to let?")]
        public bool? IsConsumerBtl 
        { 
            get { return _model.IsConsumerBtl; }
            set
            {
                _model.IsConsumerBtl = value;

                // The warning appears every time true is assigned, even if the value was already
                // true; null and false show nothing.
                if (value.GetValueOrDefault(false))
                {
                    ServiceLocator.Instance.Resolve<IModalDialogService>().ShowMessageBox("Please ensure you have the correct FCA permissions to submit consumer buy to let business.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        [Passthrough]
        [Label("Is your current mortgage part of the help to buy equity scheme?")]
        public bool? IsHelpToBuy
        {
            get { return _model.IsHelpToBuy; }
            set { _model.IsHelpToBuy = value; }
        }

        public bool Busy
        {
            get { return _busy; }
            set { SetField(ref _busy, value, () => Busy); }
        }

        public CustomerEnquirySearchViewModel Search
        {
            get { return _search; }
            set { SetField(ref _search, value, () => Search); }
        }

        public IntermediaryRoutesViewModel IntermediaryRoutes
        {
            get { return _intermediaryRoutes; }
            set { SetField(ref _intermediaryRoutes, value, () => IntermediaryRoutes); }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // HasRelevance is the negation of DetailsRetrieved, so it is re-announced whenever
            // that changes.
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => _model.DetailsRetrieved))
            {
                OnPropertyChanged(StringUtils.StringFrom.Expr(() => HasRelevance));
            }
            else if (args.PropertyName == StringUtils.StringFrom.Expr(() => Busy))
            {
                RetrieveDetailsCommand.RaiseCanExecuteChanged();
            }

        }

        public override bool HasErrors
        {
            get
            {
                // Combines the model's own errors on the two questions with the errors of both
                // child view models.
                return _model.HasError(StringUtils.StringFrom.Expr(() => _model.IsConsumerBtl)) 
                    || _model.HasError(StringUtils.StringFrom.Expr(()=> _model.IsHelpToBuy)) 
                    || Search.HasErrors || IntermediaryRoutes.HasErrors;
            }
        }

        public override bool HasRelevance
        {
            get { return !_model.DetailsRetrieved.GetValueOrDefault(); }
        }

        private void RetrieveAccountDetails()
        {
            // Busy and the wait cursor are set before the task starts and reset in both the result
            // and exception callbacks.
            Busy = true;

            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // The factory is given a name, a work delegate returning an EnquiryResult, a result
            // callback and an exception callback.
            _retrieveDetailsTask = _taskRepetitionFactory.CreateFor<EnquiryResult>(
                "Retrieve Product Details",
                () =>
                {
                    var iService = new IntermediaryPlatform();

                    // A failed call returns null rather than throwing, so the result callback
                    // receives null, skips the mapping and still clears Busy.
                    var accountList = ServiceHelper.Call(
                        () => iService.GetMortgageAccount(_model.CustomerEnquiry.AccountNumber, _model.CustomerEnquiry.Surname));

                    if (accountList.HasException)
                        return null;

                    var resultPermission = accountList.Result.prohibitedPermissions;
                    // The account is fetched first, so an account carrying this prohibited
                    // permission never reaches the detail call; the thrown code selects the
                    // blocked message and a close request.
                    if (resultPermission != null && resultPermission.Any(pp=>pp== "DISALLOW_MORTGAGE_PRODUCT_TRANSFER"))
                        throw new IntermediaryPlatformException(ErrorCodeBlocked, "Request blocked during Prohibited Permissions check", null);

                    var mortgageDetail = ServiceHelper.Call(
                        () => iService.GetMortgageDetail(_model.CustomerEnquiry.AccountNumber, _model.CustomerEnquiry.Surname));
                    if (mortgageDetail.HasException)
                        return null;

                    return new EnquiryResult() { GetMortgageAccount = accountList.Result, GetMortgageDetail = mortgageDetail.Result };
                },
                result =>
                {
                    if (result != null)
                    {
                        // Persist received values into model prior to clearing modified flag
                        GetMortgageAccountResponseMappings.MapTo(result.GetMortgageAccount, _model);
                        // Both payloads are mapped before ClearModified, so the service values
                        // become the unmodified baseline.
                        GetMortgageDetailResponseMappings.MapTo(result.GetMortgageDetail, _model);

                        // Ensure values populated by service aren't treated as modified
                        _model.ClearModified();

                        // Setting this disables the retrieve command and turns off HasRelevance
                        // for this step.
                        _model.DetailsRetrieved = true;
                        _productSelectionViewModel.EnableAndRefreshQuotes();      
                    }
                    // This runs even when the result was null, if the next command allows it.
                    if(NextCommand.CanExecute(null))
                        NextCommand.Execute(null);

                    Busy = false;

                    Mouse.OverrideCursor = null;
                },
                e =>
                {
                    // Platform errors clear the entered enquiry and its modified flags. For
                    // example, a Code equal to ErrorCodeNotFound shows the not-found message and
                    // the step stays open, while ErrorCodeBlocked shows the blocked message and
                    // then raises CloseRequested.
                    if (e is IntermediaryPlatformException)
                    {
                        var iEx = e as IntermediaryPlatformException;

                        iEx.WriteStandardLogging();

                        var msg = iEx.Code == ErrorCodeNotFound ? ApplicationStrings.Messages.ImedPlatformNotFound : ApplicationStrings.Messages.ImedPlatformBlocked;
                        _model.CustomerEnquiry.Clear();
                        _model.ClearModified();

                        _dialogService.ShowMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        if(iEx.Code != ErrorCodeNotFound) 
                            OnCloseRequested();
                    }
                    else
                    {
                        // Any other exception keeps the entered values, so the user can try again
                        // once Busy is cleared.
                        Logging.Log.Error("Failed to retrieve account information", e);
                        _dialogService.ShowMessageBox("There was a problem contacting DorraBex, please try again later.",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    Busy = false;

                    Mouse.OverrideCursor = null;

                });

            _retrieveDetailsTask.Run();
        }

        private void HandleExistingLoanElementAdded(NotifyCollectionChangedEventArgs args)
        {
            // Only Add actions are handled, and only the first entry of NewItems is taken.
            if (args.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                return;

            var addedElement = (LoanElement)args.NewItems[0];

            // Keeps the two lists aligned by index. For example, when a third current element
            // (index 2) is added and the new list holds 2, Add() creates a third new element.
            if (_model.CurrentMortgage.LoanElements.IndexOf(addedElement) >= _model.NewMortgage.LoanElements.Count)
            {
                _model.NewMortgage.LoanElements.Add();
            }

            addedElement.PropertyChanged += ExistingElementOnPropertyChanged;
        }

        private void ExistingElementOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Elements are paired by their position in the two lists, which
            // HandleExistingLoanElementAdded keeps aligned.
            var existingElement = (LoanElement)sender;
            var index = _model.CurrentMortgage.LoanElements.IndexOf(existingElement);
            var newElement = _model.NewMortgage.LoanElements[index];

            // Account number and amount are copied on every change.
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => existingElement.AccountNumber))
            {
                newElement.AccountNumber = existingElement.AccountNumber;
            }

            if (args.PropertyName == StringUtils.StringFrom.Expr(() => existingElement.Amount))
            {
                newElement.Amount = existingElement.Amount;
            }

            // Start date, term and repayment method are copied only while the new element's value
            // is still null, so a value already set on the new mortgage is not overwritten.
            if (!newElement.StartDate.HasValue && args.PropertyName == StringUtils.StringFrom.Expr(() => existingElement.StartDate))
            {
                newElement.StartDate = existingElement.StartDate;
            }

            if (!newElement.Term.HasValue && args.PropertyName == StringUtils.StringFrom.Expr(() => existingElement.Term))
            {
                newElement.Term = existingElement.Term;
            }

            if (!newElement.RepaymentMethod.HasValue && args.PropertyName == StringUtils.StringFrom.Expr(() => existingElement.RepaymentMethod))
            {
                newElement.RepaymentMethod = existingElement.RepaymentMethod;
            }
        }

        private void OnCloseRequested()
        {
            // The handler is copied to a local first, so it cannot become null between the check
            // and the call.
            var handler = CloseRequested;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// Disposes the most recent retrieve task when disposing, then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_retrieveDetailsTask != null)
                {
                    _retrieveDetailsTask.Dispose();
                    _retrieveDetailsTask = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Carries both service payloads from the work delegate to the result callback.
        /// </summary>
        private class EnquiryResult : ITaskRepetitionLimiterResult
        {

            public GetMortgageAccountResponsePayloadType GetMortgageAccount { get; set; }

            public GetMortgageDetailResponsePayloadType GetMortgageDetail { get; set; }

        }

        /// <summary>
        /// Wraps the CustomerEnquiry part of the model; the account number is editable only for a
        /// new enquiry, meaning one with no save id.
        /// </summary>
        public class CustomerEnquirySearchViewModel : ViewModelBase
        {
            private readonly DataModel.ProductTransfer.CustomerEnquiry _model;

            public bool NewEnquiry { get; private set; }

            public CustomerEnquirySearchViewModel(DataModel.ProductTransfer.CustomerEnquiry model, bool newEnquiry)
                : base(model)
            {
                NewEnquiry = newEnquiry;
                _model = model;
            }

            [Passthrough]
            public bool? PermissionConfirmed
            {
                get { return _model.PermissionConfirmed; }
                set { _model.PermissionConfirmed = value; }
            }

            [Passthrough]
            [Label("Mortgage account number")]
            public String AccountNumber
            {
                get { return _model.AccountNumber; }
                set { _model.AccountNumber = value; }
            }

            public bool AccountNumberEnabled
            {
                get { return NewEnquiry; }
            }

            [Passthrough]
            public String Surname
            {
                get { return _model.Surname; }
                set { _model.Surname = value; }
            }

            /// <summary>
            /// Left empty because this view model has no local property reactions.
            /// </summary>
            protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
            {
            }
        }
    }
}
