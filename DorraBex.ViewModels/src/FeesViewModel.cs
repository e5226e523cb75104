/*
 * Presents the five fee lines of a new mortgage (application, product, valuation, early repayment
 * charge and interest-only conversion) for one tab, along with payment totals and the override
 * settings. The constructor wraps each fee in a FeeViewModel and listens to the data model, its
 * metadata and the new mortgage, sending every change through one handler. Product code changes
 * and ERC changes call SetFeesFromProduct, which reloads fee amounts from the product catalogue.
 * Changes to fees or their visibility call RecalculateVisiblePaymentOptionsAnswered, which
 * refreshes two flags that tell whether every visible fee has a payment option.
 */
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Interfaces;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Products;
using DorraBex.ViewModels.Commands;
using DorraBex.ViewModels.ProductTransfer;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation;
using System.Windows;
using System.Windows.Controls;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Wraps the new mortgage's Fees model. Most properties pass straight through to it, and
    /// relevance checks decide which fees the view shows.
    /// </summary>
    public class FeesViewModel : SubTabViewModelBase
    {
        private readonly ProductTransferDataModel _dataModel;
        private readonly GenerateKfiValidator _generateKfiValidator;
        private readonly PayFeesNowValidator _payFeesNowValidator;
        private readonly Fees _feesModel;
        /// <summary>
        /// Backing field for the flag that covers all five fees, ERC included.
        /// RecalculateVisiblePaymentOptionsAnswered keeps it current.
        /// </summary>
        private bool _areAllVisiblePaymentOptionsAnswered;
        /// <summary>
        /// Backing field for the same flag without the ERC, so it covers only the four fees.
        /// </summary>
        private bool _areAllVisibleFeesPaymentOptionsAnswered;
        private CreateKfiCommand _createKfiCommand;

        /// <summary>
        /// The order of steps matters. The fee view models are created before the commands that get
        /// this instance, and SetFeesFromProduct runs last, when Application, Product and the other
        /// fee properties already exist.
        /// </summary>
        public FeesViewModel(ProductTransferDataModel dataModel, GenerateKfiValidator generateKfiValidator, PayFeesNowValidator payFeesNowValidator)
            : base(dataModel.NewMortgage.Fees)
        {
            _dataModel = dataModel;
            // The data model, its metadata and the new mortgage all feed one handler, which reacts
            // only to the property names it recognises.
            _dataModel.PropertyChanged += (sender, args) => HandleDataModelPropertyChanged(args.PropertyName);
            _dataModel.Metadata.PropertyChanged += (sender, args) => HandleDataModelPropertyChanged(args.PropertyName);
            _dataModel.NewMortgage.PropertyChanged += (sender, args) => HandleDataModelPropertyChanged(args.PropertyName);
            _generateKfiValidator = generateKfiValidator;
            _payFeesNowValidator = payFeesNowValidator;

            _feesModel = dataModel.NewMortgage.Fees;
            CreateFeeViewModels();

            OverrideFeesCommand = new OverrideFeesCommand(this);
            PayFeesCommand      = new PayFeesNowCommand(this, dataModel, payFeesNowValidator);
            PayErcFeeNowCommand = new PayErcFeeNowCommand(this, dataModel, payFeesNowValidator);

            SetFeesFromProduct(_dataModel.NewMortgage);
        }

        #region Commands
        public ICommand PayFeesCommand { get; private set; }
        public ICommand OverrideFeesCommand { get; private set; }
        public ICommand PayErcFeeNowCommand { get; private set; }
        #endregion

        #region View properties
        public FeeViewModel Application { get; private set; }
        public bool ApplicationVisible
        {
            get { return _feesModel.IsRelevant(StringFrom.Expr(() => _feesModel.Application)); }
        }

        public FeeViewModel Product { get; private set; }
        public bool ProductVisible
        {
            get { return _feesModel.IsRelevant(StringFrom.Expr(() => _feesModel.Product)); }
        }

        public FeeViewModel Valuation { get; private set; }
        public bool ValuationVisible
        {
            get { return _feesModel.IsRelevant(StringFrom.Expr(() => _feesModel.Valuation)); }
        }

        public FeeViewModel Erc { get; private set; }
        public bool ErcVisible
        {
            get { return _feesModel.IsRelevant(StringFrom.Expr(() => _feesModel.Erc)); }
        }

        public FeeViewModel InterestOnlyConversion { get; private set; }
        public bool InterestOnlyConversionVisible
        {
            get { return _feesModel.IsRelevant(StringFrom.Expr(() => _feesModel.InterestOnlyConversion)); }
        }

        /// <summary>
        /// Collapsed only when the application, product, valuation and interest-only fees are all
        /// irrelevant. The ERC is left out here because ChargesVisibility covers it.
        /// </summary>
        public Visibility FeesVisibility
        {
            get { return !ApplicationVisible && !ProductVisible && !ValuationVisible && !InterestOnlyConversionVisible ? Visibility.Collapsed : Visibility.Visible; }
        }

        public Visibility ChargesVisibility
        {
            get { return !ErcVisible ? Visibility.Collapsed : Visibility.Visible; }
        }

        // Payment override
        [Passthrough]
        public decimal? BrokersFee
        {
            get { return _feesModel.BrokersFee; }
            set { _feesModel.BrokersFee = value; }
        }

        [Passthrough]
        public decimal? TotalToPay
        {
            get { return _feesModel.TotalToPay; }
        }

        [Passthrough]
        public decimal? TotalPaid
        {
            get { return _feesModel.TotalPaid; }
            set { _feesModel.TotalPaid = value; }
        }
        
        [Passthrough]
        public bool? PaymentsManuallyOverridden
        {
            get { return _feesModel.PaymentsManuallyOverridden; }
            set { _feesModel.PaymentsManuallyOverridden = value;}
        }

        [Passthrough]
        public string PaymentOverrideCode
        {
            get { return _feesModel.PaymentOverrideCode; }
            set { _feesModel.PaymentOverrideCode = value; }
        }

        public bool PaymentOverrideCodeVisible
        {
            get { return _feesModel.IsRelevant(StringFrom.Expr(() => _feesModel.PaymentOverrideCode)); }
        }

        /// <summary>
        /// Starts as true. HandleLocalPropertyChanged later sets it to the opposite of
        /// PaymentOverrideCodeVisible, so the override is offered only while the code field is
        /// hidden.
        /// </summary>
        private bool _paymentOverrideAvailable = true;
        public bool PaymentOverrideAvailable
        {
            get { return _paymentOverrideAvailable; }
            set { SetField(ref _paymentOverrideAvailable, value, () => PaymentOverrideAvailable); }
        }

        public string ApplicationNumber
        {
            get { return _dataModel.Metadata.ApplicationNumber; }
        }

        public uint? Route
        {
            get { return _dataModel.Metadata.Route; }
        }

        /// <summary>
        /// True when at least one of the five fee view models has relevance.
        /// </summary>
        public override bool HasRelevance
        {
            get
            {
                return Application.HasRelevance
                    || Valuation.HasRelevance
                    || Product.HasRelevance
                    || Erc.HasRelevance
                    || InterestOnlyConversion.HasRelevance;
            }
        }
        #endregion

        public bool AreAllVisiblePaymentOptionsAnswered
        {
            get { return _areAllVisiblePaymentOptionsAnswered; }
            set { SetField(ref _areAllVisiblePaymentOptionsAnswered, value, () => AreAllVisiblePaymentOptionsAnswered); }
        }

        public bool AreAllVisibleFeesPaymentOptionsAnswered
        {
            get { return _areAllVisibleFeesPaymentOptionsAnswered; }
            set { SetField(ref _areAllVisibleFeesPaymentOptionsAnswered, value, () => AreAllVisibleFeesPaymentOptionsAnswered); }
        }

        /// <summary>
        /// Both flags are worked out from the same checks. The first covers all five fees, and the
        /// second leaves out the ERC so fees and charges can be judged apart. A fee that is hidden
        /// never counts as unanswered. For example, if only the ERC is visible and it has no
        /// payment option, the first flag becomes false and the second stays true.
        /// </summary>
        private void RecalculateVisiblePaymentOptionsAnswered()
        {
            var anyVisibleAndUnanswered = (ProductVisible && IsPayOptUnanswered(Product))
                                       || (ApplicationVisible && IsPayOptUnanswered(Application))
                                       || (ValuationVisible && IsPayOptUnanswered(Valuation))
                                       || (ErcVisible && IsPayOptUnanswered(Erc))
                                       || (InterestOnlyConversionVisible && IsPayOptUnanswered(InterestOnlyConversion));

            AreAllVisiblePaymentOptionsAnswered = !anyVisibleAndUnanswered;

            var anyVisibleFeeUnanswered = (ProductVisible && IsPayOptUnanswered(Product))
                                       || (ApplicationVisible && IsPayOptUnanswered(Application))
                                       || (ValuationVisible && IsPayOptUnanswered(Valuation))
                                       || (InterestOnlyConversionVisible && IsPayOptUnanswered(InterestOnlyConversion));

            AreAllVisibleFeesPaymentOptionsAnswered = !anyVisibleFeeUnanswered;
        }

        /// <summary>
        /// Lists the property names that can change the answered flags: each fee property, which
        /// the child fees raise again on any change of their own, and each visibility property.
        /// </summary>
        private bool IsInputPropertyForVisiblePaymentOptionsAnswered(string propertyName)
        {
            return propertyName == StringFrom.Expr(() => Application)
                || propertyName == StringFrom.Expr(() => Valuation)
                || propertyName == StringFrom.Expr(() => Product)
                || propertyName == StringFrom.Expr(() => Erc)
                || propertyName == StringFrom.Expr(() => InterestOnlyConversion)
                || propertyName == StringFrom.Expr(() => ApplicationVisible)
                || propertyName == StringFrom.Expr(() => ValuationVisible)
                || propertyName == StringFrom.Expr(() => ProductVisible)
                || propertyName == StringFrom.Expr(() => ErcVisible)
                || propertyName == StringFrom.Expr(() => InterestOnlyConversionVisible);
        }

        /// <summary>
        /// Adds to the running total paid and starts from zero when nothing has been paid yet. For
        /// example, a null total with 150 paid becomes 150, and a second payment of 50 brings it to
        /// 200.
        /// </summary>
        public void PaymentMade(decimal amount)
        {
            if (_feesModel.TotalPaid == null)
            {
                _feesModel.TotalPaid = default(decimal);
            }

            // TotalPaid is no longer null at this point, so the nullable addition cannot give
            // null.
            _feesModel.TotalPaid += amount;
        }

        /// <summary>
        /// Checks the name of a property changed on this view model against several cases in turn.
        /// More than one branch can run for the same name.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == StringFrom.Expr(() => PaymentOverrideCodeVisible))
            {
                PaymentOverrideAvailable = !PaymentOverrideCodeVisible;
            }

            if (args.PropertyName == StringFrom.Expr(() => TotalPaid))
            {
                // Raises TotalToPay again so that anything bound to it reads it afresh after a
                // payment is recorded.
                OnPropertyChanged(StringFrom.Expr(() => TotalToPay));
            }

            // A change to the ERC can change the secured amount used for the product fee, so the
            // amounts are loaded again.
            if (args.PropertyName == StringFrom.Expr(() => Erc))
            {
                SetFeesFromProduct(_dataModel.NewMortgage);
            }

            if (IsInputPropertyForVisiblePaymentOptionsAnswered(args.PropertyName))
            {
                RecalculateVisiblePaymentOptionsAnswered();
            }
        }

        /// <summary>
        /// Gives each fee a fixed index from 1 to 5. Each child's PropertyChanged is raised again
        /// as a change to the parent's matching fee property, so a change inside one fee shows up
        /// here under that fee's name.
        /// </summary>
        private void CreateFeeViewModels()
        {
            Application = RegisterChildViewModelButIgnore(new FeeViewModel(_feesModel.Application, 1), () => Application);
            Application.PropertyChanged += (sender, args) => OnPropertyChanged(StringFrom.Expr(() => Application));

            Product = RegisterChildViewModelButIgnore(new FeeViewModel(_feesModel.Product, 2), () => Product);
            Product.PropertyChanged += (sender, args) => OnPropertyChanged(StringFrom.Expr(() => Product));

            Valuation = RegisterChildViewModelButIgnore(new FeeViewModel(_feesModel.Valuation, 3), () => Valuation);
            Valuation.PropertyChanged += (sender, args) => OnPropertyChanged(StringFrom.Expr(() => Valuation));

            Erc = RegisterChildViewModelButIgnore(new FeeViewModel(_feesModel.Erc, 4), () => Erc);
            Erc.PropertyChanged += (sender, args) => OnPropertyChanged(StringFrom.Expr(() => Erc));

            InterestOnlyConversion = RegisterChildViewModelButIgnore(new FeeViewModel(_feesModel.InterestOnlyConversion, 5), () => InterestOnlyConversion);
            InterestOnlyConversion.PropertyChanged += (sender, args) => OnPropertyChanged(StringFrom.Expr(() => InterestOnlyConversion));
        }

        /// <summary>
        /// fm and nm are null locals whose only job is to let the expressions name FormMetadata and
        /// Mortgage members, so an incoming name can be matched whichever of the three sources
        /// raised it.
        /// </summary>
        private void HandleDataModelPropertyChanged(string propertyName)
        {
            FormMetadata fm = null;
            if (propertyName == StringFrom.Expr(() => fm.ApplicationNumber))
            {
                OnPropertyChanged(StringFrom.Expr(() => ApplicationNumber));
            }

            if (propertyName == StringFrom.Expr(() => fm.Route))
            {
                OnPropertyChanged(StringFrom.Expr(() => Route));
            }

            Mortgage nm = null;

            if (propertyName == StringFrom.Expr(() => nm.ProductCode))
            {
                SetFeesFromProduct(_dataModel.NewMortgage);
            }
        }

        /// <summary>
        /// Does nothing when the mortgage has no product code. In that case the amounts and has-fee
        /// flags keep whatever values they had.
        /// </summary>
        private void SetFeesFromProduct(Mortgage mortgage)
        {
            if (string.IsNullOrEmpty(mortgage.ProductCode))
            {
                return;
            }

            // Finds the first product whose scheme code equals the mortgage's product code. When
            // no product matches, the else branch sets all four amounts to zero.
            var product = ProductManager.Instance.GetProducts().FirstOrDefault(p => p.SchemeCode == mortgage.ProductCode);


            if (product != null)
            {
                decimal? securedLoanAmount = mortgage.SecuredLoanAmount;
                // When a relevant ERC is set to be paid separately, its amount is added to the
                // loan before the product fee is worked out. For example, a secured loan of 100000
                // with an ERC of 2500 gives 102500. A missing ERC amount counts as 0, but a null
                // secured loan amount stays null.
                if (_feesModel.Erc.HasRelevance)
                {
                    if (_feesModel.Erc.PaymentOption != null && _feesModel.Erc.PaymentOption == FeePaymentOption.PaySeparately)
                    {
                        securedLoanAmount = securedLoanAmount + (_feesModel.Erc.Amount ?? 0);
                    }
                }

                _feesModel.Product.Amount = product.ProductFee(securedLoanAmount);
                _feesModel.Application.Amount = product.Fees.Application;
                _feesModel.Valuation.Amount = product.Fees.ValuationCommission;
                // The interest-only conversion fee is read as a whole number from a system token,
                // with 0 used when the token is not set. It does not come from the product.
                _feesModel.InterestOnlyConversion.Amount = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("INTEREST_ONLY_CONVERSION_FEE", 0);
            }
            else
            {
                _feesModel.Product.Amount = 0.0m;
                _feesModel.Application.Amount = 0.0m;
                _feesModel.Valuation.Amount = 0.0m;
                _feesModel.InterestOnlyConversion.Amount = 0.0m;
            }

            // A null amount compares as not greater than zero, so its flag is false. The
            // interest-only conversion fee has no flag of its own.
            _feesModel.SelectedProductHasProductFee = _feesModel.Product.Amount > 0;
            _feesModel.SelectedProductHasApplicationFee = _feesModel.Application.Amount > 0;
            _feesModel.SelectedProductHasValuationFee = _feesModel.Valuation.Amount > 0;
        }

        /// <summary>
        /// A missing fee view model counts as answered. Only a fee that exists and has a null
        /// PaymentOption counts as unanswered.
        /// </summary>
        private bool IsPayOptUnanswered(FeeViewModel feeViewModel)
        {
            return feeViewModel == null ? false : (feeViewModel.PaymentOption == null);
        }

        #region Settlement methods

        [Passthrough]
        public decimal? TotalChargesToPay
        {
            get { return _feesModel.TotalChargesToPay; }
        }

        [Passthrough]
        public decimal? TotalFeesToPay
        {
            get { return _feesModel.TotalFeesToPay; }
        }

        [Passthrough]
        public bool? FeesPaymentMade
        {
            get { return _feesModel.FeesPaymentMade; }
        }

        [Passthrough]
        public bool? ChargesPaymentMade
        {
            get { return _feesModel.ChargesPaymentMade; }
        }

        #endregion

        /// <summary>
        /// Makes a new KFI command each time it is called. The illustration button sits on the
        /// left, followed by Next and then Previous.
        /// </summary>
        public override void InitButtons()
        {
            _createKfiCommand = new CreateKfiCommand(_generateKfiValidator);

            Buttons = new List<INavigationBarControl>
                {
                    new ButtonGroupButton("Generate _Illustration", _createKfiCommand, _generateKfiValidator, _dataModel, Dock.Left),
                    new ButtonGroupButton("_Next Step >>", NextCommand),
                    new ButtonGroupButton("<< _Previous Step", PreviousCommand)
                };
        }

        /// <summary>
        /// For the two payment-made properties, errors come from the pay-now validator, but only
        /// while that validator has errors. All other properties, and these two when the validator
        /// has none, fall back to the base errors.
        /// </summary>
        public override IEnumerable GetErrors(string propertyName)
        {
            if ((propertyName == StringFrom.Expr(() => _feesModel.FeesPaymentMade))
                || (propertyName == StringFrom.Expr(() => _feesModel.ChargesPaymentMade))
                )
            {
                if (_payFeesNowValidator.HasErrors)
                {
                    return _payFeesNowValidator.GetErrors(propertyName);
                }
            }

            return base.GetErrors(propertyName);
        }

        /// <summary>
        /// Wraps a single Fees.Fee. It shows the fee type as text, edits the amount as a string and
        /// lets the payment option be chosen. Index gives the fee's fixed position in the list.
        /// </summary>
        public class FeeViewModel : ViewModelBase, IIndexedItem
        {
            private readonly Fees.Fee _feeModel;

            private string _type;
            public FeeViewModel(Fees.Fee feeModel, int index)
                : base(feeModel)
            {
                _feeModel = feeModel;
                Index = index;
                // Uses the enum value's description as the label, and null when the fee has no
                // type.
                Type = feeModel.FeeType.HasValue ? Enum<FeeType>.Description(feeModel.FeeType.Value) : null;
            }

            [Label("Fee Type")]
            public string Type
            {
                get { return _type; }
                set { SetField(ref _type, value, () => Type); }
            }

            [Passthrough]
            [Label("Amount")]
            public string Amount
            {
                // A null amount gives an empty string, which the setter turns back into null, so
                // an empty field goes back and forth unchanged.
                get { return _feeModel.Amount.ToString(); }
                set
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        _feeModel.Amount = null;
                        return;
                    }

                    // Whole and decimal amounts are accepted. Non-numeric text makes decimal.Parse
                    // throw.
                    _feeModel.Amount = decimal.Parse(value);
                }
            }

            [Passthrough]
            [Label("Payment Option")]
            public FeePaymentOption? PaymentOption
            {
                get { return _feeModel.PaymentOption; }
                set { _feeModel.PaymentOption = value; }
            }

            /// <summary>
            /// Left empty on purpose, so changes to a single fee cause no local reaction here. The
            /// parent reacts instead, through the fee property it raises again.
            /// </summary>
            protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
            {
            }

            public int Index { get; private set; }
        }
    }

    /// <summary>
    /// Has a parameterless constructor that builds empty models and validators for design-time use,
    /// and sets a sample override code so that field has a value to show.
    /// </summary>
    public class DesignerFeesViewModel : FeesViewModel
    {
        public DesignerFeesViewModel()
            : base(new ProductTransferDataModel(), new GenerateKfiValidator(), new PayFeesNowValidator())
        {
            PaymentOverrideCode = "OVER";
        }
    }
}
