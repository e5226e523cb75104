/*
 * Extends the loan element display with early repayment charge figures taken from an optional
 * existing mortgage and formatted as text.
 */
using DorraBex.DataModel;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class ExistingLoanElementViewModel : LoanElementViewModel
    {
        private const string DataModelExistingMortgage = "ExistingMortgage";
        private readonly ExistingMortgage _mortgage;

        public ExistingLoanElementViewModel(ExistingMortgage mortgage, string description, LoanElement le) : base(description, le)
        {
            // A null mortgage is never registered and _mortgage stays null, so both charge
            // properties then show the missing-data symbol.
            if (mortgage != null)
            {
                _mortgage = RegisterDataModel(DataModelExistingMortgage, mortgage);
            }
        }

        /// <summary>
        /// C2 gives a currency string with two decimals in the current culture. For example, 1500
        /// becomes £1,500.00 under a UK culture.
        /// </summary>
        [Passthrough("ExistingMortgage")]
        [Label("Early Repayment Charge amount")]
        public string ErcAmount => _mortgage?.ErcAmount != null ? _mortgage.ErcAmount.Value.ToString("C2") : Formatting.MissingDataSymbol;


        /// <summary>
        /// The short date pattern comes from the current culture.
        /// </summary>
        [Passthrough("ExistingMortgage")]
        [Label("Early Repayment Charge expiry")]
        public string ErcExpiry => _mortgage?.ErcExpiry != null ? _mortgage.ErcExpiry.Value.ToShortDateString() : Formatting.MissingDataSymbol;

    }
}
