/*
 * Models the fees on an application: five Fee children, one per FeeType, each with an amount and a
 * mandatory payment option, alongside totals, broker fee amounts, flags for which fees the
 * selected product has, and payment and override markers. The constructor builds all five children
 * with this object as parent, zeroes four totals and then creates a ComputedFeesProperties bound
 * to this instance. Every property setter routes through SetField. Five of the six total
 * properties are marked XmlIgnore, so XmlSerializer leaves them out.
 */
using System.Xml.Serialization;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    public class Fees : ModelBase
    {
        /// <summary>
        /// Fee receives its FeeType once at construction; the private setter on FeeType means no
        /// outside code can relabel an existing Fee.
        /// </summary>
        public class Fee : ModelBase
        {
            public Fee(ModelBase parent, FeeType feeType) : base(parent)
            {
                FeeType = feeType;
            }
            
            /// <summary>
            /// Declared nullable, yet the constructor always assigns it from a non-nullable FeeType
            /// argument.
            /// </summary>
            public FeeType? FeeType { get; private set; }

            private decimal? _amount;
            /// <summary>
            /// Amount has no range or format attribute, unlike BrokersFee, so any decimal or null
            /// is held as given.
            /// </summary>
            public decimal? Amount
            {
                get { return _amount; }
                set { SetField(ref _amount, value, () => Amount); }
            }

            private FeePaymentOption? _paymentOption;

            [Mandatory]
            public FeePaymentOption? PaymentOption
            {
                get { return _paymentOption; }
                set { SetField(ref _paymentOption, value, () => PaymentOption); }
            }
        }

        private ComputedFeesProperties _computedFeesProperties;

        public Fees(ModelBase parent) : base(parent)
        {
            // The totals are written to the backing fields directly, so SetField is not called
            // during construction; _totalToAddToLoan and _totalChargesToAddToLoan are not set here
            // and start as null, not zero.
            _totalToPay = 0;
            _totalPaid = 0;
            _totalFeesToPay = 0;
            _totalChargesToPay = 0;

            // Each child gets this Fees object as parent and a distinct FeeType, so all five slots
            // are non-null once construction finishes.
            Application = new Fee(this, FeeType.Application);
            Valuation = new Fee(this, FeeType.Valuation);
            Product = new Fee(this, FeeType.Product);
            Erc = new Fee(this, FeeType.Erc);
            InterestOnlyConversion = new Fee(this, FeeType.InterestOnlyConversion);
            // Created last, so by the time it receives this instance the five Fee children and the
            // zeroed totals are already in place.
            _computedFeesProperties = new ComputedFeesProperties(this);
        }

        //Not available in a legacy fdm format, so no mapping data has been added
        //Used purely for computational reasons, as such given public visibility so that other code can also make use of it

        private decimal? _totalToPay;

        [XmlIgnore]
        public decimal? TotalToPay
        {
            get { return _totalToPay; }
            set { SetField(ref _totalToPay, value, () => TotalToPay); }
        }

        private decimal? _totalFeesToPay;

        [XmlIgnore]
        public decimal? TotalFeesToPay
        {
            get { return _totalFeesToPay; }
            set { SetField(ref _totalFeesToPay, value, () => TotalFeesToPay); }
        }

        private decimal? _totalChargesToPay;

        [XmlIgnore]
        public decimal? TotalChargesToPay
        {
            get { return _totalChargesToPay; }
            set { SetField(ref _totalChargesToPay, value, () => TotalChargesToPay); }
        }

        private decimal? _totalToAddToLoan;

        /// <summary>
        /// Unlike TotalToPay, this total is not zeroed by the constructor, so it reads null until
        /// something assigns it.
        /// </summary>
        [XmlIgnore]
        public decimal? TotalToAddToLoan
        {
            get { return _totalToAddToLoan; }
            set { SetField(ref _totalToAddToLoan, value, () => TotalToAddToLoan); }
        }

        private decimal? _totalChargesToAddToLoan;

        [XmlIgnore]
        public decimal? TotalChargesToAddToLoan
        {
            get { return _totalChargesToAddToLoan; }
            set { SetField(ref _totalChargesToAddToLoan, value, () => TotalChargesToAddToLoan); }
        }

        /// <summary>
        /// Three nullable flags, one each for the application, valuation and product fees; there is
        /// none for Erc or InterestOnlyConversion, and null stays apart from false.
        /// </summary>
        private bool? _selectedProductHasApplicationFee;

        public bool? SelectedProductHasApplicationFee
        {
            get { return _selectedProductHasApplicationFee; }
            set { SetField(ref _selectedProductHasApplicationFee, value, () => SelectedProductHasApplicationFee); }
        }

        private bool? _selectedProductHasValuationFee;

        public bool? SelectedProductHasValuationFee
        {
            get { return _selectedProductHasValuationFee; }
            set { SetField(ref _selectedProductHasValuationFee, value, () => SelectedProductHasValuationFee); }
        }

        private bool? _selectedProductHasProductFee;

        public bool? SelectedProductHasProductFee
        {
            get { return _selectedProductHasProductFee; }
            set { SetField(ref _selectedProductHasProductFee, value, () => SelectedProductHasProductFee); }
        }

        private Fee _application;

        public Fee Application
        {
            get { return _application; }
            set { SetField(ref _application, value, () => Application); }
        }

        private Fee _valuation;

        public Fee Valuation
        {
            get { return _valuation; }
            set { SetField(ref _valuation, value, () => Valuation); }
        }

        private Fee _product;

        public Fee Product
        {
            get { return _product; }
            set { SetField(ref _product, value, () => Product); }
        }

        private Fee _erc;

        public Fee Erc
        {
            get { return _erc; }
            set { SetField(ref _erc, value, () => Erc); }
        }

        private Fee _interestOnlyConversion;

        public Fee InterestOnlyConversion
        {
            get { return _interestOnlyConversion; }
            set { SetField(ref _interestOnlyConversion, value, () => InterestOnlyConversion); }
        }

        private decimal? _brokersFee;

        /// <summary>
        /// Both broker amounts carry the same PoundsAndPence and DecimalRange attributes bounded by
        /// the shared Monetary constants; no other decimal property in this class carries either
        /// attribute.
        /// </summary>
        [PoundsAndPence()]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? BrokersFee
        {
            get { return _brokersFee; }
            set { SetField(ref _brokersFee, value, () => BrokersFee); }
        }

        private decimal? _brokersFeeRefunded;

        [PoundsAndPence()]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? BrokersFeeRefunded
        {
            get { return _brokersFeeRefunded; }
            set { SetField(ref _brokersFeeRefunded, value, () => BrokersFeeRefunded); }
        }

        private bool? _paymentsManuallyOverridden;

        public bool? PaymentsManuallyOverridden
        {
            get { return _paymentsManuallyOverridden; }
            set { SetField(ref _paymentsManuallyOverridden, value, () => PaymentsManuallyOverridden); }
        }

        private string _paymentOverrideCode;
        public string PaymentOverrideCode
        {
            get { return _paymentOverrideCode; }
            set { SetField(ref _paymentOverrideCode, value, () => PaymentOverrideCode); }
        }

        private decimal? _totalPaid;
        /// <summary>
        /// TotalPaid is zeroed by the constructor along with the XmlIgnore totals but has no
        /// XmlIgnore itself, so XmlSerializer includes it.
        /// </summary>
        public decimal? TotalPaid
        {
            get { return _totalPaid; }
            set { SetField(ref _totalPaid, value, () => TotalPaid); }
        }

        private bool? _feesPaymentMade;

        public bool? FeesPaymentMade
        {
            get { return _feesPaymentMade; }
            set { SetField(ref _feesPaymentMade, value, () => FeesPaymentMade); }
        }

        private bool? _chargesPaymentMade;

        public bool? ChargesPaymentMade
        {
            get { return _chargesPaymentMade; }
            set { SetField(ref _chargesPaymentMade, value, () => ChargesPaymentMade); }
        }
    }
}
