/*
 * Presents one mortgage on a single page. The page draws on three data models: the mortgage, its
 * property and its first loan element. Each is registered under a name that the Passthrough
 * attributes reuse to route each field to its model. Most fields have a Visible flag that asks the
 * owning model whether the field is relevant. Two warning flags are computed from answers, so the
 * constructor relays changes of those answers as changes of the warnings. The product interest
 * rate choices are built on first use from the new loan metadata.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Mortgage required page of one mortgage: the mortgage, its property and its first loan part.
    /// Each field is shown while its data model holds it relevant.
    /// </summary>
    public class MortgageDetailViewModel : SubTabViewModelBase
    {
        /// <summary>
        /// These names are used both when registering the data models and in the Passthrough
        /// attributes, so each pair must stay identical.
        /// </summary>
        private const string DataModelProperty = "Property";
        private const string DataModelLoanElement = "LoanElement";

        private readonly Mortgage _mortgage;
        private readonly PropertyDetails _property;
        private readonly LoanElement _loanElement;
        /// <summary>
        /// Used only for its Metadata, which is passed to the product interest rate item source.
        /// </summary>
        private readonly NewLoanDataModel _newLoanDataModel;
        /// <summary>
        /// Null until ProductInterestRateItemSource is first read, then kept for the life of the
        /// page.
        /// </summary>
        private ProductInterestRateItemSourceViewModel _productInterestRateItemSource;
        /// <summary>
        /// The two label fields are only ever written through their public setters, which nothing
        /// in this class calls.
        /// </summary>
        private string _purchasePriceLabel;
        private string _originalPurchasePriceLabel;

        /// <summary>
        /// The mortgage must not be null, and its loan element collection must hold at least one
        /// item when the page is built.
        /// </summary>
        public MortgageDetailViewModel(Mortgage mortgage, NewLoanDataModel newLoanDataModel)
        {
            _newLoanDataModel = newLoanDataModel;
            // The mortgage is registered under the empty name, so Passthrough attributes that give
            // no name refer to it.
            _mortgage = RegisterDataModel(string.Empty, mortgage);
            _property = RegisterDataModel(DataModelProperty, mortgage.Property);
            // Only the first loan element is shown. Later elements in the collection have no
            // fields on this page.
            _loanElement = RegisterDataModel(DataModelLoanElement, mortgage.LoanElements.AllItemsForLegacy[0]);

            // The warnings follow the answers they warn about.
            _property.PropertyChanged += (sender, args) =>
            {
                // PrimaryResidenceLtvWarningVisible is computed from this answer and is not itself
                // a data model property. Without this relay, a bound view would keep showing the
                // warning's old state after the answer changes.
                if (args.PropertyName == StringFrom.Expr(() => _property.IsPrimaryResidence))
                {
                    OnPropertyChanged(StringFrom.Expr(() => PrimaryResidenceLtvWarningVisible));
                }
            };
            _mortgage.PropertyChanged += (sender, args) =>
            {
                // The same reasoning applies to the loan purpose warning. For example, setting
                // LoanPurpose to NextTimeBuyer raises a change of PurposeOfLoanWarningVisible,
                // which then reads true as long as the purpose is relevant.
                if (args.PropertyName == StringFrom.Expr(() => _mortgage.LoanPurpose))
                {
                    OnPropertyChanged(StringFrom.Expr(() => PurposeOfLoanWarningVisible));
                }
            };
        }

        #region Labels

        /// <summary>
        /// Set by the purchase price label computed property.
        /// </summary>
        public string PurchasePriceLabel
        {
            get { return _purchasePriceLabel; }
            // SetField stores the text and names the property through the lambda, so bindings to
            // the label can be told of the new value.
            set { SetField(ref _purchasePriceLabel, value, () => PurchasePriceLabel); }
        }

        /// <summary>
        /// Set by the original purchase price label computed property (buy to let).
        /// </summary>
        public string OriginalPurchasePriceLabel
        {
            get { return _originalPurchasePriceLabel; }
            set { SetField(ref _originalPurchasePriceLabel, value, () => OriginalPurchasePriceLabel); }
        }

        #endregion

        #region Mortgage

        [Passthrough]
        [Label("Outstanding mortgage balance")]
        public decimal? OutstandingMortgageBalance
        {
            get { return _mortgage.OutstandingMortgageBalance; }
            set { _mortgage.OutstandingMortgageBalance = value; }
        }

        /// <summary>
        /// Each Visible flag is evaluated on every read and is not cached. For example, this one
        /// passes "OutstandingMortgageBalance" to the mortgage's relevance check.
        /// </summary>
        public bool OutstandingMortgageBalanceVisible => _mortgage.IsRelevant(StringFrom.Expr(() => OutstandingMortgageBalance));

        [Passthrough]
        [Label("Repayment method")]
        public RepaymentMethod? RepaymentMethod
        {
            get { return _mortgage.RepaymentMethod; }
            set { _mortgage.RepaymentMethod = value; }
        }

        public bool RepaymentMethodVisible => _mortgage.IsRelevant(StringFrom.Expr(() => RepaymentMethod));

        [Passthrough]
        [Label("Purpose of loan")]
        public LoanPurpose? LoanPurpose
        {
            get { return _mortgage.LoanPurpose; }
            set { _mortgage.LoanPurpose = value; }
        }

        public bool LoanPurposeVisible => _mortgage.IsRelevant(StringFrom.Expr(() => LoanPurpose));

        /// <summary>
        /// A house purchase that is not given as a first time buyer's is asked about.
        /// </summary>
        public bool PurposeOfLoanWarningVisible =>
            LoanPurposeVisible
            && (_mortgage.LoanPurpose == DataModel.Enums.LoanPurpose.NextTimeBuyer || _mortgage.LoanPurpose == DataModel.Enums.LoanPurpose.NextTimeBuyer2);

        [Passthrough]
        [Label("Term of loan (years)")]
        public int? TermInYears
        {
            get { return _mortgage.TermInYears; }
            set { _mortgage.TermInYears = value; }
        }

        public bool TermInYearsVisible => _mortgage.IsRelevant(StringFrom.Expr(() => TermInYears));

        [Passthrough]
        [Label("Has the property been purchased in the last six months?")]
        public bool? IsLastSixMonthPurchase
        {
            get { return _mortgage.IsLastSixMonthPurchase; }
            set { _mortgage.IsLastSixMonthPurchase = value; }
        }

        public bool IsLastSixMonthPurchaseVisible => _mortgage.IsRelevant(StringFrom.Expr(() => IsLastSixMonthPurchase));

        [Passthrough]
        [Label("Date of exchange")]
        public DateTime? DateOfExchange
        {
            get { return _mortgage.DateOfExchange; }
            set { _mortgage.DateOfExchange = value; }
        }

        public bool DateOfExchangeVisible => _mortgage.IsRelevant(StringFrom.Expr(() => DateOfExchange));

        [Passthrough]
        [Label("Complete property details now?")]
        public bool? CompletePropertyDetailsNow
        {
            get { return _mortgage.CompletePropertyDetailsNow; }
            set { _mortgage.CompletePropertyDetailsNow = value; }
        }

        public bool CompletePropertyDetailsNowVisible => _mortgage.IsRelevant(StringFrom.Expr(() => CompletePropertyDetailsNow));

        /// <summary>
        /// Unlike most fields here, the type of product and the product interest rate have no
        /// Visible flag of their own.
        /// </summary>
        [Passthrough]
        [Label("Type of product")]
        public TypeOfProduct? TypeOfProduct
        {
            get { return _mortgage.TypeOfProduct; }
            set { _mortgage.TypeOfProduct = value; }
        }

        [Passthrough]
        [Label("Product interest rate")]
        public decimal? ProductInterestRate
        {
            get { return _mortgage.ProductInterestRate; }
            set { _mortgage.ProductInterestRate = value; }
        }

        /// <summary>
        /// The rates offered for the type of product, made on first use.
        /// </summary>
        public ProductInterestRateItemSourceViewModel ProductInterestRateItemSource
        {
            get
            {
                // The first read finds the field null, so it builds the item source with the
                // metadata and this page, then stores it. Every later read returns that same
                // instance.
                return _productInterestRateItemSource
                       ?? (_productInterestRateItemSource = new ProductInterestRateItemSourceViewModel(_newLoanDataModel.Metadata, this));
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// This goes to the model registered under "Property" in the constructor, not to the
        /// mortgage.
        /// </summary>
        [Passthrough(DataModelProperty)]
        [Label("Purchase price or estimated value")]
        public int? PropertyValue
        {
            get { return _property.PropertyValue; }
            set { _property.PropertyValue = value; }
        }

        public bool PropertyValueVisible => _property.IsRelevant(StringFrom.Expr(() => PropertyValue));

        [Passthrough(DataModelProperty)]
        [Label("Land purchase price")]
        public int? LandPurchasePrice
        {
            get { return _property.LandPurchasePrice; }
            set { _property.LandPurchasePrice = value; }
        }

        public bool LandPurchasePriceVisible => _property.IsRelevant(StringFrom.Expr(() => LandPurchasePrice));

        [Passthrough(DataModelProperty)]
        [Label("Build cost")]
        public int? BuildCost
        {
            get { return _property.BuildCost; }
            set { _property.BuildCost = value; }
        }

        public bool BuildCostVisible => _property.IsRelevant(StringFrom.Expr(() => BuildCost));

        [Passthrough(DataModelProperty)]
        [Label("Will the property be the applicants' main residence?")]
        public bool? IsPrimaryResidence
        {
            get { return _property.IsPrimaryResidence; }
            set { _property.IsPrimaryResidence = value; }
        }

        public bool IsPrimaryResidenceVisible => _property.IsRelevant(StringFrom.Expr(() => IsPrimaryResidence));

        /// <summary>
        /// The borrowing limit applies to a property the applicants will live in.
        /// </summary>
        public bool PrimaryResidenceLtvWarningVisible => IsPrimaryResidenceVisible && _property.IsPrimaryResidence == true;

        /// <summary>
        /// The purchase price portion also has no Visible flag.
        /// </summary>
        [Passthrough(DataModelProperty)]
        [Label("Purchase price portion")]
        public decimal? PurchasePricePortion
        {
            get { return _property.PurchasePricePortion; }
            set { _property.PurchasePricePortion = value; }
        }

        #endregion

        #region Loan element

        /// <summary>
        /// This goes to the first loan element, registered under "LoanElement".
        /// </summary>
        [Passthrough(DataModelLoanElement)]
        [Label("Secured loan amount")]
        public decimal? Amount
        {
            get { return _loanElement.Amount; }
            set { _loanElement.Amount = value; }
        }

        public bool AmountVisible => _loanElement.IsRelevant(StringFrom.Expr(() => Amount));

        [Passthrough(DataModelLoanElement)]
        [Label("Capital and interest")]
        public decimal? CapitalRepaymentAmount
        {
            get { return _loanElement.CapitalRepaymentAmount; }
            set { _loanElement.CapitalRepaymentAmount = value; }
        }

        public bool CapitalRepaymentAmountVisible => _loanElement.IsRelevant(StringFrom.Expr(() => CapitalRepaymentAmount));

        [Passthrough(DataModelLoanElement)]
        [Label("Total loan")]
        public decimal? TotalAmount
        {
            get { return _loanElement.TotalAmount; }
            set { _loanElement.TotalAmount = value; }
        }

        public bool TotalAmountVisible => _loanElement.IsRelevant(StringFrom.Expr(() => TotalAmount));

        #endregion

        /// <summary>
        /// No local property change needs extra handling here. The warning relays are wired to the
        /// data models in the constructor instead.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
