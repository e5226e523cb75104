/*
 * Formats one loan element's figures as display strings and carries a description that can be
 * changed. Any value the element does not hold shows as the missing-data symbol. The element is
 * registered under a fixed name in the constructor. Each property reads it again on every get, so
 * the strings always show the element's current values.
 */
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using DorraBex.Utilities.NumberUtils;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class LoanElementViewModel : ViewModelBase
    {
        private const string DataModelLoanElement = "LoanElement";
        private readonly LoanElement _le;
        private string _description;

        public LoanElementViewModel(string description, LoanElement le)
        {
            // The field holds what the registration returns, and every display property below
            // reads from it.
            _le = RegisterDataModel(DataModelLoanElement, le);
            Description = description;
        }

        public string Description
        {
            get { return _description; }
            // The expression supplies the property name that SetField uses for the change.
            set { SetField(ref _description, value, () => Description); }
        }

        /// <summary>
        /// The "P" format multiplies by 100 and adds a percent sign. For example, 0.0425 shows as
        /// about 4.25 %, with spacing set by the culture.
        /// </summary>
        [Passthrough("LoanElement"), Label("Interest rate")]
        public string InterestRate => _le.InterestRate.HasValue ? _le.InterestRate.Value.ToString("P") : Formatting.MissingDataSymbol;

        [Passthrough("LoanElement"), Label("Product expiry")]
        public string ProductExpiry => _le.ProductExpiry.HasValue? _le.ProductExpiry.Value.ToShortDateString() : Formatting.MissingDataSymbol;

        /// <summary>
        /// RemainingTerm, RepaymentType and Balance carry labels but no Passthrough attribute,
        /// unlike the other figures here.
        /// </summary>
        [Label("Remaining term")]
        public string RemainingTerm => _le.Term.HasValue ? _le.Term.Value.ToYearsAndMonthsString() : Formatting.MissingDataSymbol;

        [Passthrough("LoanElement")]
        public string TermFutureDated => _le.TermFutureDated.HasValue ? _le.TermFutureDated.Value.ToYearsAndMonthsString() : Formatting.MissingDataSymbol;

        [Label("Repayment type")]
        public string RepaymentType => _le.RepaymentMethod.HasValue ? Enum<RepaymentMethod>.Shortname(_le.RepaymentMethod.Value) : Formatting.MissingDataSymbol;
        
        /// <summary>
        /// "C" uses the culture's default currency symbol and decimal places.
        /// </summary>
        [Label("Outstanding balance")]
        public string Balance => _le.Amount.HasValue ? _le.Amount.Value.ToString("C") : Formatting.MissingDataSymbol;

        [Passthrough("LoanElement"), Label("Current monthly payment")]
        public string MonthlyPayment => _le.MonthlyPayment.HasValue ? _le.MonthlyPayment.Value.ToString("C") : Formatting.MissingDataSymbol;
      
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        { }
    }
}
