/*
 * Drives the summary step of a product transfer. It keeps one LoanElementViewModel row per loan
 * element of the new mortgage, labelled "Part n", plus one trailing row for additional borrowing
 * while that is relevant. When the selected product changes, its quote elements are copied by
 * position into each loan element's MonthlyPayment. These values are cleared when no product is
 * selected or too few quotes arrive. The totals are computed on each read, and a change notice is
 * raised when a loan element's Amount or MonthlyPayment changes. The save, submit and print
 * commands all save first, and saving sets the summary status from HasErrors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Interfaces;
using DorraBex.Utilities.Logging;
using DorraBex.ViewModels.Commands;
using DorraBex.ViewModels.Services;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using ModelBase = DorraBex.Framework.Model.ModelBase;
using StringFrom = DorraBex.Utilities.StringUtils.StringFrom;
using TransactionStatus = DorraBex.Shared.Utilities.Enums.TransactionStatus;

namespace DorraBex.ViewModels.ProductTransfer
{
    [PrintFormRelevant]
    public class ProductTransferSummaryViewModel : SubTabViewModelBase
    {
        /// <summary>
        /// Created per instance and used only by Save.
        /// </summary>
        private readonly LocalStorageService _storageService;
        private readonly DataModel.ProductTransferDataModel _model;
        private readonly GenerateKfiValidator _generateKfiValidator;

        private ProductSelectionViewModel _productsViewModel;
        private ObservableCollection<LoanElementViewModel> _loanElements;

        public event Action CloseRequested;

        public ICommand SaveAndExitCommand { get; private set; }
        public ICommand SubmitCommand { get; private set; }
        public ICommand PrintCommand { get; private set; }

        /// <summary>
        /// The base receives no model. This view model reads everything through _model instead.
        /// </summary>
        public ProductTransferSummaryViewModel(ProductTransferDataModel model, ProductSelectionViewModel productsViewModel, GenerateKfiValidator generateKfiValidator) : base((ModelBase)null)
        {
            _storageService = new LocalStorageService();
            _model = model;
            _generateKfiValidator = generateKfiValidator;

            // The handler is attached after registration. A product already selected at this point
            // is not copied into monthly payments until SelectedProduct next changes.
            ProductsViewModel = RegisterChildViewModelButIgnore(productsViewModel, () => ProductsViewModel);
            ProductsViewModel.PropertyChanged += ProductsViewModelOnPropertyChanged;

            // Always executable. The order is save, clear the modified flag, then raise
            // CloseRequested, so close handlers see a model that is no longer marked modified.
            SaveAndExitCommand = new DelegateCommand(_ =>
            {
                Save(model);
                model.ClearModified();
                OnCloseRequested();
            }, _ => true);

            // Enabled only while the model reports no errors. Saving first means the stored copy
            // matches what is submitted.
            SubmitCommand = new DelegateCommand(_ =>
            {
                Save(model);
                new SubmitApplicationCommand().Execute(model);
                model.ClearModified();
            }, _ => !_model.HasErrors);

            // No can-execute condition is given. The metadata's SaveId is passed to
            // PrintFormCommand after saving.
            PrintCommand = new DelegateCommand(_ =>
            {
                Save(model);
                new PrintFormCommand(model.Metadata.SaveId).Execute(null);
                model.ClearModified();
            });

            var m = _model.Metadata;
            // HasRelevance is derived from TransactionStatus and has no field of its own, so a
            // status change is turned into a HasRelevance change notice.
            m.PropertyChanged += (o, a) => { if (a.PropertyName == StringFrom.Expr<TransactionStatus?>(() => m.TransactionStatus)) OnPropertyChanged(StringFrom.Expr(() => HasRelevance)); };

            // Rows are built in model order, so CreateViewModelFor labels them Part 1, Part 2, and
            // so on.
            LoanElements = new ObservableCollection<LoanElementViewModel>();
            foreach (var le in _model.NewMortgage.LoanElements)
            {
                CreateViewModelFor(le);
            }

            // The additional borrowing row, if relevant, goes last, after every loan element.
            UpdateLoanElementsWithAdditionalBorrowing();
            // Subscriptions come after the initial build, so filling the rows does not run these
            // handlers.
            _model.NewMortgage.LoanElements.CollectionChanged += LoanElementsOnCollectionChanged;
            _model.NewMortgage.LoanElements.PropertyChanged += (sender, args) => OnLoanElementPropertyChanged(args.PropertyName);
            _model.NewMortgage.RelevanceChanged += NewMortgageOnRelevanceChanged;
        }

        private void ProductsViewModelOnPropertyChanged(object o, PropertyChangedEventArgs args)
        {
            if (args.PropertyName != StringFrom.Expr(() => _productsViewModel.SelectedProduct))
                return;
            var quoteCountMismatch = false;
            // Example: with two loan elements and relevant additional borrowing, three quotes are
            // expected.
            var expectedQuoteCount = _model.NewMortgage.LoanElements.Count + (_model.NewMortgage.AdditionalBorrowing.HasRelevance ? 1 : 0);
            // Only too few quotes count as a mismatch; extra quotes are accepted and the surplus
            // is ignored.
            if (ProductsViewModel.SelectedProduct.Value != null
                && ProductsViewModel.SelectedProduct.Value.QuoteElements.Count < expectedQuoteCount)
            {
                Logging.Log.Error("The quotes for account '" + _model.CustomerEnquiry.AccountNumber + "' and product '"
                    + ProductsViewModel.SelectedProduct.Key
                    + "' expected a quote count of " + expectedQuoteCount + " but was provided "
                    + ProductsViewModel.SelectedProduct.Value.QuoteElements.Count + ". The quotes will be reset.");
                quoteCountMismatch = true;
            }
            // With no product, or too few quotes, every monthly payment, additional borrowing
            // included, is set to null rather than left with old values.
            if (ProductsViewModel.SelectedProduct.Value == null || quoteCountMismatch)
            {
                foreach (var le in _model.NewMortgage.LoanElements)
                {
                    le.MonthlyPayment = null;
                }
                _model.NewMortgage.AdditionalBorrowing.MonthlyPayment = null;
            }
            else
            {
                // Quotes are assigned by position. Example: two elements and three quotes give
                // element 0 quote 0 and element 1 quote 1, and additional borrowing takes the last
                // quote, index 2.
                var i = 0;
                foreach (var le in _model.NewMortgage.LoanElements)
                {
                    le.MonthlyPayment = ProductsViewModel.SelectedProduct.Value.QuoteElements[i++];
                }
                if (_model.NewMortgage.AdditionalBorrowing.HasRelevance)
                    _model.NewMortgage.AdditionalBorrowing.MonthlyPayment = ProductsViewModel.SelectedProduct.Value.QuoteElements.Last();
            }
        }

        private void Save(ProductTransferDataModel model)
        {
            // Status is set before storing, so the saved record carries PartiallyComplete when
            // errors remain and Complete otherwise.
            model.Metadata.SummaryStatus = model.HasErrors ? DataModel.Enums.SummaryStatus.PartiallyComplete : DataModel.Enums.SummaryStatus.Complete;
            _storageService.Save(model);
        }

        /// <summary>
        /// Only additions are mirrored; the new view model goes after the existing parts, so a part added
        /// mid-collection would get the wrong number.
        /// </summary>
        private void LoanElementsOnCollectionChanged(object s, NotifyCollectionChangedEventArgs args)
        {
            // Only NewItems[0] is mirrored, so a multi-item add creates one row.
            if (args.Action != NotifyCollectionChangedAction.Add)
                return;

            // The last row is dropped so the new part comes before additional borrowing, which is
            // then re-added. Example: two elements plus borrowing give three rows. Adding a third
            // element makes the model count three, so the borrowing row is removed, Part 3 is
            // added, and borrowing returns as Part 4.
            if (LoanElements.Count >= _model.NewMortgage.LoanElements.Count)
                LoanElements.RemoveAt(LoanElements.Count - 1);
            CreateViewModelFor((LoanElement)args.NewItems[0]);
            UpdateLoanElementsWithAdditionalBorrowing();
        }

        private void NewMortgageOnRelevanceChanged(object o, string s)
        {
            // Ignores relevance changes for any property other than AdditionalBorrowing.
            if (s != StringFrom.Expr(() => _model.NewMortgage.AdditionalBorrowing))
                return;

            UpdateLoanElementsWithAdditionalBorrowing();
        }

        /// <summary>
        /// Adds or removes at most one row, always at the end. Example: two elements with borrowing
        /// turning relevant gives a desired count of three, so a third row is added. When borrowing
        /// turns irrelevant with three rows, the last row is removed.
        /// </summary>
        private void UpdateLoanElementsWithAdditionalBorrowing()
        {
            var willHaveAdditionalBorrowing = _model.NewMortgage.IsRelevant(StringFrom.Expr(() => _model.NewMortgage.AdditionalBorrowing));
            var desiredCount = willHaveAdditionalBorrowing
                ? _model.NewMortgage.LoanElements.Count + 1
                : _model.NewMortgage.LoanElements.Count;
            if (willHaveAdditionalBorrowing)
            {
                if (LoanElements.Count < desiredCount)
                {
                    CreateViewModelFor(_model.NewMortgage.AdditionalBorrowing);
                }
            }
            else
            {
                if (LoanElements.Count > desiredCount)
                {
                    LoanElements.RemoveAt(LoanElements.Count - 1);
                }
            }
        }

        private void CreateViewModelFor(LoanElement le)
        {
            // The label comes from the row count at the time of adding, and rows are not
            // renumbered after a removal.
            LoanElements.Add(new LoanElementViewModel("Part " + (LoanElements.Count + 1), le));
        }

        private void OnLoanElementPropertyChanged(string propertyName)
        {
            // The local is never dereferenced; it exists only so the expressions below can yield
            // the property names.
            LoanElement le = null;
            if (propertyName == StringFrom.Expr(() => le.MonthlyPayment))
            {
                OnPropertyChanged(() => TotalMonthlyPayment);
            }
            else if (propertyName == StringFrom.Expr(() => le.Amount))
            {
                OnPropertyChanged(() => TotalBalance);
            }
        }

        [PrintFormIgnore]
        public ObservableCollection<LoanElementViewModel> LoanElements
        {
            get { return _loanElements; }
            set { SetField(ref _loanElements, value, () => LoanElements); }
        }

        /// <summary>
        /// Builds a new wrapping collection on every read. It has no change notification of its
        /// own.
        /// </summary>
        public ObservableCollection<PrintFormLoanElementViewModel> PrintFormLoanElements => new ObservableCollection<PrintFormLoanElementViewModel>(_loanElements.Select(le => new PrintFormLoanElementViewModel(le)));

        [PrintFormIgnore]
        public ProductSelectionViewModel ProductsViewModel
        {
            get { return _productsViewModel; }
            private set { SetField(ref _productsViewModel, value, () => ProductsViewModel); }
        }

        public string TotalBalance
        {
            get
            {
                // Sums the loan elements in the model, not the rows, and skips those with no
                // Amount. Additional borrowing counts only when RequiresAdditionalBorrowing is
                // both relevant and true, and a null borrowing amount counts as 0.
                var total = _model.NewMortgage.LoanElements.Where(le => le.Amount.HasValue).Sum(le => le.Amount.Value);
                if (_model.IsRelevant(StringFrom.Expr(() => _model.RequiresAdditionalBorrowing)))
                {
                    if (_model.RequiresAdditionalBorrowing == true)
                    {
                        total += _model.NewMortgage.AdditionalBorrowing.Amount ?? 0;
                    }
                }
                // Example: parts of 100000 and 50000 plus borrowing of 20000 give 170000,
                // formatted as currency for the current culture.
                return total.ToString("C");
            }
        }

        public string TotalMonthlyPayment
        {
            get
            {
                // Same rules as TotalBalance, applied to MonthlyPayment.
                var total = _model.NewMortgage.LoanElements.Where(le => le.MonthlyPayment.HasValue).Sum(le => le.MonthlyPayment.Value);
                if (_model.IsRelevant(StringFrom.Expr(() => _model.RequiresAdditionalBorrowing)))
                {
                    if (_model.RequiresAdditionalBorrowing == true)
                    {
                        total += _model.NewMortgage.AdditionalBorrowing.MonthlyPayment ?? 0;
                    }
                }
                return total.ToString("C");
            }
        }

        /// <summary>
        /// Falls back to default(DateTime) when no preferred review date is set.
        /// </summary>
        public DateTime StartDate => _model.PreferredReviewDate ?? default(DateTime);

        /// <summary>
        /// A null status is not KFI, so it counts as relevant.
        /// </summary>
        public override bool HasRelevance => _model.Metadata.TransactionStatus != TransactionStatus.KFI;

        /// <summary>
        /// Always reports no errors, whatever the model's state.
        /// </summary>
        public override bool HasErrors => false;

        public string SubmitWarningText => "By pressing submit your application will be processed and underwritten. You will be kept up to date at every opportunity and we will notify you by email of our application decision.";

        public string SubmitButtonText => "Submit";

        public string PrintFormText => "If you would like to print this application please select the button below. You can also do this at any time from the Print option in your case management";

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        public override void InitButtons()
        {
            // The illustration button is the only one given the validator and model. Save & Exit
            // is the only one given no dock side.
            Buttons = new List<INavigationBarControl>
            {
                new ButtonGroupButton("Generate _Illustration", new CreateKfiCommand(_generateKfiValidator), _generateKfiValidator, _model, Dock.Left),
                new ButtonGroupButton("Print Application", PrintCommand, Dock.Left),
                new ButtonGroupButton("_Save & Exit", SaveAndExitCommand)
            };
        }

        private void OnCloseRequested()
        {
            // Raised only when a handler is attached, and only from Save & Exit.
            CloseRequested?.Invoke();
        }
    }
}
