/*
 * Presents the additional-borrowing section of a product transfer, passing most fields straight
 * through to the new mortgage's AdditionalBorrowing record and showing each only when the model
 * marks it relevant. It listens to two sources. Amount changes on the current mortgage refresh the
 * balance text, and its own edits to Amount or InterestOnlyAmount recompute the capital repayment
 * part. Term is shown in years but stored in months.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class AdditionalBorrowingViewModel : SubTabViewModelBase
    {
        private readonly AdditionalBorrowing _model;
        private readonly ProductTransferDataModel _productTransferModel;
        private readonly ExistingMortgage _existingMortgage;
        /// <summary>
        /// Names of the fields that HasErrors checks, read from property expressions through
        /// StringFrom.Expr.
        /// </summary>
        private readonly string[] _additionalBorrowingFields;

        public AdditionalBorrowingViewModel(ProductTransferDataModel model)
            : base(model.NewMortgage.AdditionalBorrowing)
        {
            _model = model.NewMortgage.AdditionalBorrowing;
            _productTransferModel = model;
            // PropertyChargesNotes lives on the parent transfer model, so HasErrors also asks
            // that model for its errors.
            _additionalBorrowingFields = new[] { StringFrom.Expr(() => _model.Amount), StringFrom.Expr(() => _model.RepaymentMethod), StringFrom.Expr(() => _model.CapitalRepaymentAmount), StringFrom.Expr(() => _model.InterestOnlyAmount), StringFrom.Expr(() => _model.Term), StringFrom.Expr(() => _productTransferModel.PropertyChargesNotes) };
            _existingMortgage = model.CurrentMortgage;
            _existingMortgage.PropertyChanged += (o, e) =>
                {
                    // le is never assigned; it only lets the expression passed to StringFrom.Expr
                    // name LoanElement's Amount property.
                    LoanElement le = null;
                    if (e.PropertyName == StringFrom.Expr(() => le.Amount))
                    {
                        // CurrentBalanceText reads SecuredLoanAmount, so an Amount change on the
                        // current mortgage is taken as the cue to refresh it.
                        OnPropertyChanged(() => CurrentBalanceText);
                    }
                };
        }

        [Passthrough]
        [Label("Repayment method of additional borrowing")]
        public RepaymentMethod? RepaymentMethod
        {
            get { return _model.RepaymentMethod; }
            set { _model.RepaymentMethod = value; }
        }

        public bool RepaymentMethodVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.RepaymentMethod)); }
        }

        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<DorraBex.DataModel.Enums.RepaymentMethod, string>> RepaymentMethodItemSource
        {
            get
            {
                // A new list is built on every read, offering capital-and-interest and
                // interest-only, each shown with its enum description.
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<DorraBex.DataModel.Enums.RepaymentMethod, string>>()
                {
                    new System.Collections.Generic.KeyValuePair<DorraBex.DataModel.Enums.RepaymentMethod, string>(DorraBex.DataModel.Enums.RepaymentMethod.CapitalAndInterest, DorraBex.Utilities.EnumHelpers.GetEnumDescription(DorraBex.DataModel.Enums.RepaymentMethod.CapitalAndInterest)),
                    new System.Collections.Generic.KeyValuePair<DorraBex.DataModel.Enums.RepaymentMethod, string>(DorraBex.DataModel.Enums.RepaymentMethod.InterestOnly, DorraBex.Utilities.EnumHelpers.GetEnumDescription(DorraBex.DataModel.Enums.RepaymentMethod.InterestOnly))
                };
            }
        }

        [Passthrough]
        [Label("How much additional borrowing would your customer like to apply for?")]
        public decimal? Amount
        {
            get { return _model.Amount; }
            set { _model.Amount = value; }
        }

        public bool AmountVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.Amount)); }
        }

        [Passthrough]
        [Label("Term required for additional borrowing (years)")]
        public int? Term
        {
            // The model holds months and the view shows whole years. 300 months reads as 25, and
            // 30 months reads as 2 because integer division drops the remainder. Entering 25
            // stores 300, and null stays null in both directions.
            get { return _model.Term / 12; }
            set { _model.Term = value * 12; }
        }

        public bool TermVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.Term)); }
        }

        [Label("Please let us know if the customer intends to settle the charge on their property")]
        public string PropertyChargesNotes
        {
            get { return _productTransferModel.PropertyChargesNotes; }
            set { _productTransferModel.PropertyChargesNotes = value; }
        }

        [Passthrough]
        [Label("Capital & Interest amount")]
        public string CapitalRepaymentAmount
        {
            get
            {
                // C0 formats as currency with no decimal places in the current culture, so 12500.4
                // shows as 12,500 with the culture's currency sign. A missing amount shows the
                // missing-data symbol.
                return _model.CapitalRepaymentAmount == null ? Formatting.MissingDataSymbol : _model.CapitalRepaymentAmount.Value.ToString("C0");
            }
            // The empty private setter discards writes; the value comes from the recalculation in
            // HandleLocalPropertyChanged.
            private set { }
        }

        public bool CapitalRepaymentAmountVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.CapitalRepaymentAmount)); }
        }

        [Passthrough]
        [Label("Interest only amount")]
        public int? InterestOnlyAmount
        {
            // Convert.ToInt32 turns a null amount into 0 and rounds fractions to the nearest whole
            // number, with halves going to the even neighbour (2.5 gives 2, 3.5 gives 4).
            get { return Convert.ToInt32(_model.InterestOnlyAmount); }
            set { _model.InterestOnlyAmount = value == null ? (decimal?)null : Convert.ToDecimal(value); }
        }

        public bool InterestOnlyAmountVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.InterestOnlyAmount)); }
        }

        public string CurrentBalanceText
        {
            get
            {
                // Format C keeps the culture's default decimal places, unlike the C0 used for the
                // capital amount.
                string currentTotalBalanceText = _existingMortgage.SecuredLoanAmount == null ? Formatting.MissingDataSymbol : _existingMortgage.SecuredLoanAmount.Value.ToString("C");
                return string.Format("Your current total balance is {0}", currentTotalBalanceText);
            }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Either input of the capital amount changing triggers the recalculation; other
            // property changes are ignored.
            if (args.PropertyName == StringFrom.Expr(() => InterestOnlyAmount) || args.PropertyName == StringFrom.Expr(() => Amount))
            {
                if (_model.Amount != null && _model.InterestOnlyAmount != null)
                {
                    // The capital part is the total less the interest-only part, floored at zero:
                    // 200000 with 50000 interest-only gives 150000, while 50000 with 80000 gives 0
                    // rather than a negative amount.
                    _model.CapitalRepaymentAmount = Math.Max(_model.Amount.Value - _model.InterestOnlyAmount.Value, 0);

                }
                else
                {
                    // If either input is missing, the capital part is cleared rather than left
                    // holding a value from earlier inputs.
                    _model.CapitalRepaymentAmount = null;
                }
            }
        }

        public override bool HasErrors
        {
            get
            {
                // True when any listed field reports an error on the borrowing record, or when the
                // parent transfer model reports one for PropertyChargesNotes.
                return _model.HasError(_additionalBorrowingFields)
                    || _productTransferModel.HasError(new[] { StringFrom.Expr(() => _productTransferModel.PropertyChargesNotes) });
            }
        }
    }
}
