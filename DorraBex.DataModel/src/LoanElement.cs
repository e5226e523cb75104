/*
 * Holds the values of one loan element as nullable fields, where null means nothing has been
 * entered. Every property reads its field directly and writes through the base class's SetField,
 * passing a lambda that names the property. Attributes add validation ranges and tie some
 * properties to legacy form nodes, with the node name and the forms given per attribute. AmountKfi
 * is the one setter with a side effect: it also writes Amount, so the illustration's figure and
 * the shared amount stay equal.
 */
using System;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    /// <summary>
    /// One part of a mortgage loan (an existing account element or a new loan); AdditionalBorrowing
    /// is a further element. Terms are in months. Only the first element of a mortgage maps to the
    /// legacy form, on the mortgage's own node.
    /// </summary>
    public class LoanElement : ModelCollectionItem
    {
        /// <summary>
        /// Each field backs the property of the same name; the nullable types keep an unanswered
        /// value distinct from zero or a default date.
        /// </summary>
        private string _accountNumber;
        private DateTime? _startDate;
        private DateTime? _actualStartDate;
        private DateTime? _lastTransferredDate;
        private int? _term;
        private int? _termFutureDated;
        private RepaymentMethod? _repaymentMethod;
        private decimal? _amount;
        private decimal? _amountKfi;
        private decimal? _capitalRepaymentAmount;
        private decimal? _interestOnlyAmount;
        private decimal? _totalAmount;
        private decimal? _interestRate;
        private decimal? _monthlyPayment;
        private DateTime? _productExpiry;

        /// <summary>
        /// The parent is passed on unchanged to ModelCollectionItem.
        /// </summary>
        public LoanElement(ModelBase parent)
            : base(parent) { }

        public string AccountNumber
        {
            get { return _accountNumber; }
            // The lambda names the property by expression rather than by string, so a rename keeps
            // the two in step; every setter below follows this pattern.
            set { SetField(ref _accountNumber, value, () => AccountNumber); }
        }

        public DateTime? StartDate
        {
            get { return _startDate; }
            set { SetField(ref _startDate, value, () => StartDate); }
        }

        public DateTime? ActualStartDate
        {
            get { return _actualStartDate; }
            set { SetField(ref _actualStartDate, value, () => ActualStartDate); }
        }

        public DateTime? LastTransferredDate
        {
            get { return _lastTransferredDate; }
            set { SetField(ref _lastTransferredDate, value, () => LastTransferredDate); }
        }

        /// <summary>
        /// Remaining term in months.
        /// </summary>
        [IntRange(0, 9999)]
        public int? Term
        {
            get { return _term; }
            // IntRange allows 0 to 9999 months, so a 25-year term is entered as 300;
            // TermFutureDated carries no such range.
            set { SetField(ref _term, value, () => Term); }
        }

        /// <summary>
        /// The term left at the preferred review date, in months.
        /// </summary>
        public int? TermFutureDated
        {
            get { return _termFutureDated; }
            set { SetField(ref _termFutureDated, value, () => TermFutureDated); }
        }

        /// <summary>
        /// The same value maps to cmbRepaymentMethod on DIP and FAF but to cboRepaymentMethod on
        /// the illustration, so each form finds it under its own node name.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbRepaymentMethod", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbRepaymentMethod", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [LegacyXmlMappingProperty("cboRepaymentMethod", LegacyXmlDataNodeType.Value, FormType.Kfi)]
        public RepaymentMethod? RepaymentMethod
        {
            get { return _repaymentMethod; }
            set { SetField(ref _repaymentMethod, value, () => RepaymentMethod); }
        }

        /// <summary>
        /// Amount maps to tbSecuredLoanAmount only on DIP and FAF; on the illustration the figure
        /// arrives through AmountKfi, which copies it here.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbSecuredLoanAmount", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbSecuredLoanAmount", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? Amount
        {
            get { return _amount; }
            set { SetField(ref _amount, value, () => Amount); }
        }

        /// <summary>
        /// The loan amount as the illustration enters it; setting it sets Amount too.
        /// </summary>
        [Kfi]
        [LegacyXmlMappingProperty("txtSecuredLoanAmount", LegacyXmlDataNodeType.Text, FormType.Kfi)]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? AmountKfi
        {
            get { return _amountKfi; }
            set
            {
                // AmountKfi is stored first and then Amount, so setting AmountKfi to 150000 leaves
                // both at 150000 and null clears both; setting Amount directly leaves AmountKfi as
                // it was.
                SetField(ref _amountKfi, value, () => AmountKfi);
                Amount = value;
            }
        }

        /// <summary>
        /// Only the FAF maps this, to tbCapitalAndInterest; DIP and the illustration have no node
        /// for it.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbCapitalAndInterest", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? CapitalRepaymentAmount
        {
            get { return _capitalRepaymentAmount; }
            set { SetField(ref _capitalRepaymentAmount, value, () => CapitalRepaymentAmount); }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbInterestOnly", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? InterestOnlyAmount
        {
            get { return _interestOnlyAmount; }
            set { SetField(ref _interestOnlyAmount, value, () => InterestOnlyAmount); }
        }

        /// <summary>
        /// TotalAmount has a range check but no legacy mapping, and nothing in this class sums the
        /// capital and interest-only parts into it.
        /// </summary>
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? TotalAmount
        {
            get { return _totalAmount; }
            set { SetField(ref _totalAmount, value, () => TotalAmount); }
        }

        /// <summary>
        /// A fraction, e.g. 0.035 for 3.5%.
        /// </summary>
        public decimal? InterestRate
        {
            // No range attribute applies, so a rate given as 3.5 instead of 0.035 is stored as it
            // stands.
            get { return _interestRate; }
            set { SetField(ref _interestRate, value, () => InterestRate); }
        }

        /// <summary>
        /// MonthlyPayment and ProductExpiry have no mapping or range; nothing here derives the
        /// payment from the rate, amount or term.
        /// </summary>
        public decimal? MonthlyPayment
        {
            get { return _monthlyPayment; }
            set { SetField(ref _monthlyPayment, value, () => MonthlyPayment); }
        }

        public DateTime? ProductExpiry
        {
            get { return _productExpiry; }
            set { SetField(ref _productExpiry, value, () => ProductExpiry); }
        }
    }
}
