/*
 * Validates the selected product code of a product transfer against the rest of the form data.
 * Validate gathers the inputs, calls ValidateCurrentProduct with the current local time, stores
 * the returned message and reports ProductCode as valid exactly when that message is null or
 * empty. ValidateCurrentProduct is public and static, so it can be called without a rule instance.
 * It delegates the availability check to ProductTransferProductValidator and turns an unavailable
 * result into user-facing text through GetProductValidationErrorMessage. ErrorMessage reflects
 * only the most recent Validate call.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;


namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class ProductValidationRule : ValidationRule<ProductTransferDataModel>
    {
        public string ProductCode;
        public string AlternateProduct;
        public DateTime? AlternateProductExpiryDate;
        public bool? IsHelpToBuy;
        public IllustrationType? IllustrationType;
        public uint? Intermediary;
        public uint? Route;
        public decimal? LoanAmount;
        public decimal? LoanToValue;
        public decimal? TotalChargesToAddToLoan;
        public bool? IsPortfolioLandlord;

        /// <summary>
        /// Written by Validate and read back through ErrorMessage; it is null before Validate runs
        /// and after a product passes.
        /// </summary>
        private string _errorMessage;

        protected override void AddInputs()
        {
            AddInput(nameof(ProductCode), m => m.NewMortgage.ProductCode);
            AddInput(nameof(AlternateProduct), m => m.NewMortgage.AlternateProduct);
            AddInput(nameof(AlternateProductExpiryDate), m => m.NewMortgage.AlternateProductExpiryDate);
            AddInput(nameof(IsHelpToBuy), m => m.IsHelpToBuy);
            AddInput(nameof(IllustrationType), m => m.Metadata.IllustrationType);
            AddInput(nameof(Intermediary), m => m.Metadata.Intermediary);
            AddInput(nameof(Route), m => m.Metadata.Route);
            // LoanAmount is taken from the secured loan amount of the new mortgage.
            AddInput(nameof(LoanAmount), m => m.NewMortgage.SecuredLoanAmount);
            AddInput(nameof(LoanToValue), m => m.NewMortgage.LoanToValue);
            AddInput(nameof(TotalChargesToAddToLoan), m => m.NewMortgage.Fees.TotalChargesToAddToLoan);
            AddInput(nameof(IsPortfolioLandlord), m => m.FinancialHistory.IsPortfolioLandlord);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(ProductCode), m => m.NewMortgage.ProductCode);
        }

        /// <summary>
        /// This message is not fixed: it depends on the state left by the last Validate call.
        /// </summary>
        public override string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // The message must be stored before CreateResult below, because that call reads it
            // through ErrorMessage for both the validity test and the text. Because DateTime.Now
            // is passed in, the same inputs can give different outcomes at different times.
            _errorMessage = ValidateCurrentProduct(
                currentProductCode: ProductCode,
                alternateProduct: AlternateProduct,
                alternateProductExpiryDate: AlternateProductExpiryDate,
                isHelpToBuy: IsHelpToBuy,
                illustrationType: IllustrationType,
                intermediary: Intermediary,
                route: Route,
                loanAmount: LoanAmount,
                totalChargesToPay: TotalChargesToAddToLoan,
                loanToValue: LoanToValue,
                isPortfolioLandlord: IsPortfolioLandlord,
                timeOfValidation: DateTime.Now);

            return new[] { CreateResult(nameof(ProductCode), string.IsNullOrEmpty(ErrorMessage), ErrorMessage) };
        }

        /// <summary>
        /// Returns null when the product is available, a fixed prompt when no code is selected, and
        /// otherwise the message mapped from the validator's result.
        /// </summary>
        public static string ValidateCurrentProduct(string currentProductCode, string alternateProduct, DateTime? alternateProductExpiryDate, bool? isHelpToBuy, IllustrationType? illustrationType, uint? intermediary, uint? route, decimal? loanAmount, decimal? totalChargesToPay, decimal? loanToValue, bool? isPortfolioLandlord, DateTime timeOfValidation)
        {
            string errorMessage = null;
            // A null or empty code skips the validator entirely.
            if (!string.IsNullOrEmpty(currentProductCode))
            {
                var result = ProductTransferProductValidator.ValidateProductCodeAgainstFormData(currentProductCode, alternateProduct, alternateProductExpiryDate, isHelpToBuy, illustrationType, intermediary, route, loanAmount, totalChargesToPay, loanToValue, isPortfolioLandlord, timeOfValidation);
                // Only results with IsAvailable false are mapped to a message; an available
                // product leaves errorMessage null.
                if (!result.IsAvailable)
                {
                    errorMessage = GetProductValidationErrorMessage(result);
                }
            }
            else
            {
                errorMessage = "Please select a product";
            }

            return errorMessage;
        }

        /// <summary>
        /// Groups result types into three messages. Not found, not available to the intermediary
        /// and withdrawn share one message. LTV above the maximum, or at or below the minimum,
        /// shares another. Every other type that is not Valid gets the generic message.
        /// </summary>
        private static string GetProductValidationErrorMessage(ProductValidationResult validationResult)
        {
            switch (validationResult.ResultType)
            {
                case ProductValidationResultType.Valid:
                    // Valid means the product is valid, so asking for an error message for it is a
                    // caller error.
                    throw new ArgumentException("Cannot get error message for valid productValidationResult");

                case ProductValidationResultType.InvalidNotFound:
                case ProductValidationResultType.InvalidNotAvailableToIntermediary:
                case ProductValidationResultType.InvalidWithdrawn:
                    return "Your current product is unavailable or has been withdrawn.";

                case ProductValidationResultType.InvalidLoanToValueGreaterThanMaxLtv:
                case ProductValidationResultType.InvalidLoanToValueLessThanOrEqualMinLtv:
                    return "Another selection has changed your LTV. Your current product is no longer valid";

                default:
                    return "Your current product is no longer valid";
            }
        }
    }
}
