/*
 * Backs the product selection step of a product transfer. It exposes the new mortgage's product
 * group, product code, selected product and alternate product fields, most of them read and
 * written straight through to the mortgage. A product filter supplies the group list and the
 * filtered product collection, and quoting services fetch quotes for that collection, setting
 * IsBusy while they run. Model events keep SelectedProduct and the validation display in step with
 * the mortgage's product code. Quote invalidation starts only after EnableAndRefreshQuotes, which
 * requests missing quotes and then subscribes to the changes that reset them.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DorraBex.DataModel;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Model;
using DorraBex.Framework.Services;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Products;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.Tasks;
using DorraBex.ViewModels.Services;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
#endregion

namespace DorraBex.ViewModels.ProductTransfer
{
    public class ProductSelectionViewModel : SubTabViewModelBase, IProductSelectionViewModel
    {
        /// <summary>
        /// The [Passthrough] names of the product group and code: both pass through to the
        /// mortgage, the data model this view model registers under the empty name.
        /// </summary>
        private static class Constants
        {
            public const string ProductGroupNotSelectedMessage = "";
            public const string ProductCodeNotSelectedMessage = "";
        }

        #region Fields
        /// <summary>
        /// The whole transfer data model, kept so later handlers can read fields outside the new
        /// mortgage, such as the preferred review date.
        /// </summary>
        private readonly ProductTransferDataModel _mrDataModel;
        /// <summary>
        /// The data model's NewMortgage, taken once in the constructor; every pass-through property
        /// and every error or relevance check goes to this instance.
        /// </summary>
        private readonly Mortgage _model;
        private readonly ProductTransferProductFilter _productFilter;
        private readonly QuotingServices _quotingServices;
        private readonly IModalDialogService _dialogService;
        private bool? _isBusy;
        /// <summary>
        /// Key is the product code; an empty key with a null Value means no product is selected.
        /// </summary>
        private KeyValuePair<string, ProductViewModel> _selectedProduct; 
        #endregion
        
        #region Commands
        public DelegateCommand FindAlternateProduct { get; protected set; } 
        #endregion

        #region Constructor
        public ProductSelectionViewModel(ProductTransferDataModel model, ITaskRepetitionFactory taskRepetitionFactory)
            : base(model.NewMortgage)
        {
            _mrDataModel = model;
            _model = model.NewMortgage;

            _dialogService = ServiceLocator.Instance.Resolve<IModalDialogService>();

            _productFilter = new ProductTransferProductFilter(model, ProductManager.Instance.GetProducts(), taskRepetitionFactory);
            // Relays a change of the filter's group list as a change of ProductGroupItemSource, so
            // bindings rebuild the group drop-down from the new list.
            _productFilter.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringUtils.StringFrom.Expr<IEnumerable<string>>(() => _productFilter.ProductGroups))
                {
                    OnPropertyChanged(StringUtils.StringFrom.Expr<IEnumerable<KeyValuePair<string, string>>>(() => ProductGroupItemSource));
                }
            };

            ProductCodeItemSource = new FilteredProductViewModel(_productFilter, _model);

            // The command can run only while an alternate product is requested (null counts as not
            // requested) and the mortgage reports no error on the alternate code;
            // HandleLocalPropertyChanged re-raises CanExecuteChanged when either input changes.
            FindAlternateProduct = new DelegateCommand(FindAlternateProductExecuted,
                                                       o => AlternateProductRequested.GetValueOrDefault(false) && !_model.HasError(
                                                           StringUtils.StringFrom.Expr(() => _model.AlternateProductCode)));

            // Any change to the mortgage's product code, including one made through the
            // ProductCode setter below, re-syncs SelectedProduct with the item source.
            _model.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => _model.ProductCode))
                {
                    UpdateSelectedProduct();
                }
            };

            // Error changes arrive separately from value changes, so the visibility and message
            // bindings are refreshed here rather than in the PropertyChanged handler.
            _model.ErrorsChanged += (sender, args) =>
            {
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => _model.ProductCode))
                {
                    OnPropertyChanged(StringUtils.StringFrom.Expr(() => ProductCodeValidationErrorVisibility));
                    OnPropertyChanged(StringUtils.StringFrom.Expr(() => ProductCodeValidationErrorMessage));
                }
            };

            // Sets the initial selection from whatever product code the mortgage already holds.
            UpdateSelectedProduct();

            // The quoting services get the same item source the view binds to, so quotes they
            // fetch land on the listed products.
            _quotingServices = new QuotingServices(model, taskRepetitionFactory, ProductCodeItemSource);

            _quotingServices.QuotingStarted += (sender, args) => IsBusy = true;
            _quotingServices.QuotingFinshed += (sender, args) => IsBusy = false;
        }

        /// <summary>
        /// Adds all quote-invalidation and filtering handlers in one go; until this runs, changes
        /// to review date, borrowing or loan elements do not reset quotes.
        /// </summary>
        private void SetupModelListeningForQuotingRequests()
        {
            _mrDataModel.PropertyChanged += CheckResetProductQuotes;
            _mrDataModel.NewMortgage.AdditionalBorrowing.PropertyChanged += CheckResetProductQuotes;
            _mrDataModel.NewMortgage.LoanElements.PropertyChanged += CheckResetProductQuotes;

            _productFilter.FilteringStarted += () => IsBusy = true;
            // After filtering, the list may have gained or lost the current product, so the
            // selection is re-matched before quotes are requested for the new entries.
            _productFilter.FilteringCompleted += () =>
            {
                UpdateSelectedProduct();
                _quotingServices.RequestMissingQuotes(_model);
            };

            // Catches entries added later, so an alternate product that appears after filtering
            // still gets its quote.
            ProductCodeItemSource.CollectionChanged += ProductCodeItemSourceOnCollectionChanged;
        }

        /// <summary>
        /// Selection follows the mortgage's product code. An empty code clears the selection; a
        /// code found in the item source selects that entry. A non-empty code that is not listed
        /// leaves the previous selection in place.
        /// </summary>
        private void UpdateSelectedProduct()
        {
            if (string.IsNullOrEmpty(_mrDataModel.NewMortgage.ProductCode))
            {
                SelectedProduct = new KeyValuePair<string, ProductViewModel>(String.Empty, null);
            }

            if (ProductCodeItemSource.Any(p => p.Key == _mrDataModel.NewMortgage.ProductCode))
            {
                SelectedProduct = ProductCodeItemSource.First(p => p.Key == _mrDataModel.NewMortgage.ProductCode);
            }
        }

        /// <summary>
        /// Only Add actions are considered, and only the first of the new items is inspected. A
        /// quote is requested when that entry is the mortgage's alternate product.
        /// </summary>
        private void ProductCodeItemSourceOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action != NotifyCollectionChangedAction.Add)
            {
                return;
            }

            if (!(args.NewItems[0] is KeyValuePair<string, ProductViewModel>))
            {
                return;
            }

            if (((KeyValuePair<string, ProductViewModel>)args.NewItems[0]).Value.ProductCode ==
                _mrDataModel.NewMortgage.AlternateProduct)
            {
                _quotingServices.RequestMissingQuotes(_model);
            }
        }

        /// <summary>
        /// Routes by sender type: the transfer model's review date or additional-borrowing flag, or
        /// a listed additional-borrowing or loan-element property. Each such change clears all
        /// quotes first and then requests them again, so no product keeps a quote priced on stale
        /// inputs.
        /// </summary>
        private void CheckResetProductQuotes(object sender, PropertyChangedEventArgs args)
        {
            if (sender is ProductTransferDataModel)
            {
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => _mrDataModel.PreferredReviewDate) || args.PropertyName == StringUtils.StringFrom.Expr(() => _mrDataModel.RequiresAdditionalBorrowing))
                {
                    ProductCodeItemSource.ResetQuotes();
                    _quotingServices.RequestMissingQuotes(_model);
                }
            }

            if (sender is AdditionalBorrowing && QuotingServices.AdditionalBorrowingProperties.Contains(args.PropertyName))
            {
                ProductCodeItemSource.ResetQuotes();
                _quotingServices.RequestMissingQuotes(_model);
            }

            if (sender is ModelCollection<LoanElement> && QuotingServices.LoanElementProperties.Contains(args.PropertyName))
            {
                ProductCodeItemSource.ResetQuotes();
                _quotingServices.RequestMissingQuotes(_model);
            }
        }
        #endregion

        #region Behavioural Methods
        /// <summary>
        /// Requests quotes for the current state before subscribing.
        /// </summary>
        public void EnableAndRefreshQuotes()
        {
            _quotingServices.RequestMissingQuotes(_model);
            SetupModelListeningForQuotingRequests();
        }

        /// <summary>
        /// Maps each group name to itself, so key and display text are the same string. A new
        /// dictionary is built on every read, and ToDictionary throws if a group name repeats.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ProductGroupItemSource
        {
            get
            {
                return _productFilter.ProductGroups.ToDictionary(n => n, n => n);
            }
        } 
        #endregion

        #region Properties
        // ReSharper disable once MemberCanBePrivate.Global
        internal ProductTransferProductFilter ProductFilter
        {
            get { return _productFilter; }
        }

        public bool? IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                this.SetField(ref _isBusy, value, () => IsBusy);
            }
        }

        [Passthrough(Constants.ProductGroupNotSelectedMessage)]
        [Label("Please select a product group")]
        public string ProductGroup
        {
            get { return _model.ProductGroup; }
            set { _model.ProductGroup = value; }
        }

        public FilteredProductViewModel ProductCodeItemSource { get; set; }

        public KeyValuePair<string, ProductViewModel> SelectedProduct
        {
            get { return _selectedProduct; }
            set
            {
                this.SetField(ref _selectedProduct, value, () => SelectedProduct);
            }
        }

        [Label("Product Name")]
        public string SelectedProductName
        {
            get { return _model.ProductName; }
            set { _model.ProductName = value; }
        }

        [Passthrough(Constants.ProductCodeNotSelectedMessage)]
        [Label("Product Code")]
        public string ProductCode
        {
            get { return _model.ProductCode; }
            set { _model.ProductCode = value; }
        }

        /// <summary>
        /// Hidden, not Collapsed, so the error area keeps its layout space when there is no error.
        /// </summary>
        public Visibility ProductCodeValidationErrorVisibility
        {
            get { return _model.HasError(StringUtils.StringFrom.Expr(() => ProductCode)) ? Visibility.Visible : Visibility.Hidden; }
        }

        /// <summary>
        /// Shows only the first error on the product code, cast to string; null when the mortgage
        /// reports no error.
        /// </summary>
        public string ProductCodeValidationErrorMessage
        {
            get { return _model.HasError(StringUtils.StringFrom.Expr(() => ProductCode)) ? GetErrors(StringUtils.StringFrom.Expr(() => ProductCode)).Cast<string>().FirstOrDefault() : null; }
        }

        [Passthrough("")]
        public bool? AlternateProductRequested
        {
            get { return _model.AlternateProductRequested; }
            set
            {
                _model.AlternateProductRequested = value;
            }
        }

        public bool AlternateProductCodeVisible
        {
            // Visibility follows whether the mortgage treats the alternate code as relevant, not
            // whether a code has been typed.
            get { return _model.IsRelevant(StringUtils.StringFrom.Expr(() => AlternateProductCode)); }
        }

        [Passthrough("")]
        public string AlternateProductCode
        {
            get { return _model.AlternateProductCode; }
            set { _model.AlternateProductCode = value; }
        }

        /// <summary>
        /// Expects exactly seven characters: the first four are a scheme code and the last three a
        /// day of the current year. Any other length returns without a message. A scheme the
        /// product manager does not know is reported with the same limited-time message as an
        /// expired product.
        /// </summary>
        private void FindAlternateProductExecuted(object obj)
        {
            try
            {
                if (AlternateProductCode == null || AlternateProductCode.Length != 7)
                {
                    return;
                }

                string schemeCode = AlternateProductCode.Substring(0, 4);

                Product product = ProductManager.Instance.GetProduct(schemeCode);

                // For example, a code ending in 045 gives 1 January plus 44 days, which is 14
                // February of the current year.
                DateTime expiryDate = GetExpiryDateFromAlternateProductCode(AlternateProductCode, DateTime.Now.Year);

                ProductValidationResult result = ProductTransferProductValidator.ValidateCandidateAltProductAgainstFormData(product, expiryDate, _mrDataModel, DateTime.Now);

                if (!result.IsAvailable)
                {
                    HandleAlternateProductNotValid(result.ResultType);
                    return;
                }

                // Only a candidate that passed validation is stored. The group is set before the
                // code, and the code change then reaches UpdateSelectedProduct through the
                // mortgage's PropertyChanged handler.
                _model.AlternateProductExpiryDate = expiryDate;
                _model.AlternateProduct = product.SchemeCode;
                ProductGroup = product.GroupName;
                ProductCode = product.SchemeCode;
            }
            catch (ProductNotFoundException)
            {
                HandleAlternateProductNotValid(ProductValidationResultType.InvalidAlternateProductExpired);
            }
        }

        /// <summary>
        /// Day 001 maps to 1 January and 000 to 31 December of the previous year; values past the
        /// year's length roll into the next year. NumberStyles.None rejects signs and spaces, so
        /// non-digit text leaves DateTime.MinValue for the validator to judge.
        /// </summary>
        private static DateTime GetExpiryDateFromAlternateProductCode(string alternateProductCode, int currentYear)
        {
            DateTime expiryDate = DateTime.MinValue;

            if (Int32.TryParse(alternateProductCode.Substring(4, 3), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out int numberOfDays))
            {
                expiryDate = new DateTime(currentYear, 1, 1).AddDays(numberOfDays - 1);
            }
            return expiryDate;
        }

        private void HandleAlternateProductNotValid(ProductValidationResultType resultType)
        {
            string message;
            // Expired, not-offered-to-intermediary and ineffective products share one message, and
            // the two LTV results share another; any other result gets a generic message.
            switch (resultType)
            {
                case ProductValidationResultType.InvalidAlternateProductExpired:
                case ProductValidationResultType.InvalidNotAvailableToIntermediary:
                case ProductValidationResultType.InvalidIneffective:
                    message = "Sorry, this offer was for a limited time only. Please choose a product from the table above.";
                    break;
                case ProductValidationResultType.InvalidLoanToValueGreaterThanMaxLtv:
                case ProductValidationResultType.InvalidLoanToValueLessThanOrEqualMinLtv:
                    message = "This product is not valid for your application LTV.";
                    break;
                default:
                    message = "This product is not valid for your application. Please choose a product from the table above.";
                    break;
            }

            // The typed code is cleared before the message box is shown, so the rejected code is
            // gone from the form.
            AlternateProductCode = null;
            _dialogService.ShowMessageBox(
                message,
                MessageBoxButtons.OK,
                MessageBoxIcon.None);
        }
        #endregion

        #region Model Driven Logic 
        public override bool HasRelevance
        {
            get
            {
                // The step is relevant if any one of its four mortgage fields is relevant.
                return _model.IsRelevant(StringUtils.StringFrom.Expr(() => ProductGroup)) ||
                       _model.IsRelevant(StringUtils.StringFrom.Expr(() => ProductCode)) ||
                       _model.IsRelevant(StringUtils.StringFrom.Expr(() => AlternateProductRequested)) ||
                       _model.IsRelevant(StringUtils.StringFrom.Expr(() => AlternateProductCode));
            }
        }

        public override bool HasErrors
        {
            get
            {
                // The step has errors if any one of the same four fields has an error on the
                // mortgage.
                return _model.HasError(StringUtils.StringFrom.Expr(() => ProductGroup)) ||
                       _model.HasError(StringUtils.StringFrom.Expr(() => ProductCode)) ||
                       _model.HasError(StringUtils.StringFrom.Expr(() => AlternateProductRequested)) ||
                       _model.HasError(StringUtils.StringFrom.Expr(() => AlternateProductCode));
            }
        }
        #endregion

        #region Local Property Changed Handling
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Toggling the alternate request in either direction discards the alternate code and
            // resolved product. The current product code is cleared too when it was that alternate
            // product, so no product chosen through the alternate path stays selected.
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => AlternateProductRequested))
            {
                if (ProductCode == _model.AlternateProduct)
                {
                    ProductCode = null;
                }

                AlternateProductCode = null;
                _model.AlternateProduct = null;
            }

            if (args.PropertyName == StringUtils.StringFrom.Expr(() => AlternateProductCode) || args.PropertyName == StringUtils.StringFrom.Expr(() => AlternateProductRequested))
            {
                FindAlternateProduct.RaiseCanExecuteChanged();
            }

			// Copies the selected product's name into the mortgage; an empty selection writes an
			// empty name rather than null.
			if (args.PropertyName == StringUtils.StringFrom.Expr(() => SelectedProduct))
            {
                SelectedProductName = SelectedProduct.Value == null ? string.Empty : SelectedProduct.Value.Name;
            }
        } 
        #endregion
    }
}
