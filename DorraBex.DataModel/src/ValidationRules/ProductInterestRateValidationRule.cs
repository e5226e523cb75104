/*
 * Makes the product interest rate mandatory on every mortgage, but only for Dip forms and for Faf
 * forms with buy-to-let illustrations; any other combination yields one passing result.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.ValidationRules
{
    public class ProductInterestRateValidationRule : ValidationRule<NewLoanDataModel>
    {
        public Enums.IllustrationType? IllustrationType;
        public Enums.FormType? FormType;
        public decimal?[] ProductInterestRate;

        public override string ErrorMessage
        {
            get { return "Please complete this mandatory field"; }
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // A null FormType skips validation; Dip applies whatever the illustration type, while
            // Faf with Residential does not.
            var shouldValidate =
                    FormType == Enums.FormType.Dip
                    || (FormType == Enums.FormType.Faf
                        && IllustrationType == Enums.IllustrationType.BuyToLet);

            if (!shouldValidate)
            {
                yield return CreateResult(StringFrom.Expr(() => ProductInterestRate), true);
                yield break;
            }

            if (ProductInterestRate == null
                || ProductInterestRate.Length == 0)
            {
                // With no rates at all, one failing result without an index is produced, since
                // there is no row index to report.
                yield return CreateResult(StringFrom.Expr(() => ProductInterestRate), false);
                yield break;
            }

            for (int i = 0; i < ProductInterestRate.Length; i++)
            {
                // Each mortgage gets its own result at its index: rates 3.5 and null give a pass
                // at 0 and a failure at 1.
                yield return CreateResult(StringFrom.Expr(() => ProductInterestRate), ProductInterestRate[i].HasValue, index: i);
            }
        }

        protected override void AddInputs()
        {
            base.AddInput(StringFrom.Expr(() => IllustrationType), m => m.Metadata.IllustrationType);
            base.AddInput(StringFrom.Expr(() => FormType), m => m.Metadata.FormType);
            base.AddInput(StringFrom.Expr(() => ProductInterestRate), m => m.Mortgages.AnyInstance.ProductInterestRate);
        }

        protected override void AddOutputs()
        {
            base.AddOutput(StringFrom.Expr(() => ProductInterestRate), m => m.Mortgages.AnyInstance.ProductInterestRate);
        }
    }
}
