/*
 * Turns one Product, priced against a Mortgage model, into display strings. The code, name, rate,
 * cashback and early repayment charge texts are computed once in the constructor. The product fee
 * is recomputed whenever the model reports a new SecuredLoanAmount, through a PropertyChanged
 * subscription that Dispose removes. Both monthly payment fields start as the missing-data symbol,
 * and quote elements start empty.
 */
namespace DorraBex.ViewModels.ProductTransfer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DorraBex.DataModel;
    using DorraBex.Products;
    using DorraBex.Utilities;
    using DorraBex.ViewModels.Shared;
    using StringUtils = DorraBex.Utilities.StringUtils;

    public class ProductViewModel : ViewModelBase, IDisposable
    {
        private readonly Mortgage _model;

        private string _productFee;

        private string _newMonthlyPayment;

        private string _name;
        private string _interestRate;
        private string _cashback;
        private string _ercDescription;
        private string _ercToolTip;
        private bool _ercToolTipVisible;
        private string _monthlyPayment;

        private List<decimal> _quoteElements;

        public Product Product { get; private set; }

        public ProductViewModel(Product product, Mortgage model)
            : base(model)
        {
            Product = product;
            _model = model;
            // A null scheme code is shown as the missing-data symbol.
            ProductCode = product.SchemeCode ?? Formatting.MissingDataSymbol;
            // The first five characters of the product name are dropped; a non-empty name
            // shorter than five characters is shown whole.
            Name = !String.IsNullOrEmpty(product.Name) ? (product.Name.Length >= 5 ? product.Name.Substring(5) : product.Name) : Formatting.MissingDataSymbol;
            // The rate is held as a percentage number and divided by 100 because the P format
            // multiplies by 100, so 3.5 becomes 0.035 and is displayed as about 3.50%, with the
            // exact spacing set by the current culture.
            InterestRate = String.Format("{0:P}", product.InitialInterestRate.Rate / 100);
            // The fee depends on the model's secured loan amount and is recalculated in
            // ModelOnPropertyChanged.
            UpdateProductFee();
            // C0 formats as currency with no decimal places, in the current culture.
            Cashback = product.CashbackAmount.ToString("C0");

            // Picks the charge with the largest percentage, with ties going to the earliest in
            // list order. This is null only when there are no charges, in which case
            // ErcDescription stays null.
            var ercWithHighestValue = product.Erc.OrderByDescending(e => e.Percentage).FirstOrDefault();
            if (ercWithHighestValue != null)
            {
                var amountType = "outstanding balance";

                // BorrowedAmount reads as the loan amount; every other charge type reads as the
                // outstanding balance.
                if (ercWithHighestValue.ChargeType == ErcChargeType.BorrowedAmount)
                    amountType = "loan amount";

                // Percentage is formatted with P without dividing, unlike the interest rate, so it
                // is treated as a fraction: 0.05 reads as 5.00%.
                ErcDescription = String.Format("{0:P} of the {1}", ercWithHighestValue.Percentage, amountType);
            }

            ErcToolTipVisible = product.Erc.Any();

            if (ErcToolTipVisible)
            {
                // Lists every charge, one per line, ordered by period end date.
                ErcToolTip = "ERC Details:\n" + String.Join("\n", product.Erc.OrderBy(e => e.PeriodEndDate).Select(e => String.Format(@"  - {0:P} until {1:dd/MM/yyyy}", e.Percentage, e.PeriodEndDate)));
            }

            ClearMonthlyPayment();
            ClearNewMonthlyPayment();

            QuoteElements = new List<decimal>();
    
            _model.PropertyChanged += ModelOnPropertyChanged;
        }

        private void ClearMonthlyPayment()
        {
            MonthlyPayment = Formatting.MissingDataSymbol;
        }

        public void ClearNewMonthlyPayment()
        {
            NewMonthlyPayment = Formatting.MissingDataSymbol;
        }

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a SecuredLoanAmount change triggers a fee recalculation; other model properties
            // are ignored.
            if (propertyChangedEventArgs.PropertyName == StringUtils.StringFrom.Expr(() => _model.SecuredLoanAmount))
                UpdateProductFee();
        }

        private void UpdateProductFee()
        {
            ProductFee = Product.ProductFee(_model.SecuredLoanAmount).ToString("C0");
        }

        public bool IsAlternateProduct { get; set; }

        public string ProductCode { get; private set; }

        public bool Quoted { get; set; }

        public string Name 
        {
            get { return _name; }
            set { SetField(ref _name, value, () => Name); }
        }

        public string InterestRate
        {
            get { return _interestRate; }
            set { SetField(ref _interestRate, value, () => InterestRate); }
        }

        public string Cashback
        {
            get { return _cashback; }
            set { SetField(ref _cashback, value, () => Cashback); }
        }

        public string ErcDescription
        {
            get { return _ercDescription; }
            set { SetField(ref _ercDescription, value, () => ErcDescription); }
        }

        public string ErcToolTip
        {
            get { return _ercToolTip; }
            set { SetField(ref _ercToolTip, value, () => ErcToolTip); }
        }

        public bool ErcToolTipVisible
        {
            get { return _ercToolTipVisible; }
            set { SetField(ref _ercToolTipVisible, value, () => ErcToolTipVisible); }
        }

        public string MonthlyPayment 
        {
            get { return _monthlyPayment; }
            set { SetField(ref _monthlyPayment, value, ()=> MonthlyPayment); }
        }

        public string ProductFee
        {
            get { return _productFee; }
            set { SetField(ref _productFee, value, () => ProductFee); }
        }

        public string NewMonthlyPayment 
        {
            get { return _newMonthlyPayment; }
            set { SetField(ref _newMonthlyPayment, value, () => NewMonthlyPayment); }
        }

        public List<decimal> QuoteElements
        {
            get { return _quoteElements; }
            set { SetField(ref _quoteElements, value, () => QuoteElements); }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        public override void Dispose()
        {
            // Removes the constructor's subscription so the model no longer refers to this view
            // model.
            _model.PropertyChanged -= ModelOnPropertyChanged;
            base.Dispose();
        }
    }
}
