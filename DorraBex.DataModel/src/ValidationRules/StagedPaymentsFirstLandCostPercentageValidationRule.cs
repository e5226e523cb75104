/*
 * Caps the first staged payment at a configured proportion of the land purchase price. The cap is
 * resolved from IDataModelConfiguration through the service locator when the rule is constructed.
 * It is also formatted into the fixed error message at that point. Validate inspects only the
 * first stage and reports at index 0.
 */
using System.Collections.Generic;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel.ValidationRules
{
    public class StagedPaymentsFirstLandCostPercentageValidationRule : ValidationRule<Mortgage>
    {
        private readonly decimal _maxFirstStagedPaymentProportionOfLandCost;

        public StagedPaymentsFirstLandCostPercentageValidationRule()
        {
            var dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            _maxFirstStagedPaymentProportionOfLandCost = dataModelConfiguration.MaxFirstStagedPaymentProportionOfLandCost;
            // The proportion is stored as a fraction and shown as a whole percentage. For example,
            // 0.25 appears as 25%. Because the message is built here, later configuration changes
            // do not alter it.
            ErrorMessage = string.Format("The stage 1 release payment cannot be more than {0:0}% of the Land cost", _maxFirstStagedPaymentProportionOfLandCost * 100);
        }

        public int?[] Amount;
        public int? LandPurchasePrice;

        protected override void AddInputs()
        {
            AddInput(Keys.Amount, m => m.StagedPayments.AnyInstance.Amount);
            AddInput(Keys.LandPurchasePrice, m => m.Property.LandPurchasePrice);
        }

        protected override void AddOutputs()
        {
            AddOutput(Keys.Amount, m => m.StagedPayments.AnyInstance.Amount);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            var isValid = true;

            // This needs at least one staged payment entry. A missing amount or price becomes 0,
            // which skips the check and passes.
            decimal firstStageAmount = Amount[0] ?? 0m;
            decimal landPurchasePrice = LandPurchasePrice ?? 0m;

            if (firstStageAmount > 0m && landPurchasePrice > 0m)
            {
                var ltv = LoanToValue.Calculate(firstStageAmount, landPurchasePrice);
                // The ratio from LoanToValue.Calculate is compared with the configured fraction,
                // and equality passes.
                isValid = ltv <= _maxFirstStagedPaymentProportionOfLandCost;
            }

            yield return CreateResult(Keys.Amount, isValid, index: 0);
        }

        public override string ErrorMessage { get; }
    }
    
}
