namespace DorraBex.DataModel.ValidationRules
{
    #region Directives

    using System.Linq.Expressions;

    using DorraBex.DataModel.Enums;
    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    using DorraBex.Utilities.ServiceLocation;

    #endregion

    /// <summary>
    /// Validation rule used to validate that residential, interest-only mortgages have a gross annual income > £50k.
    /// </summary>
    public class GrossIncomeForInterestOnlyValidationRule : ValidationRuleWorkaround<NewLoanDataModel>
    {
        public IllustrationType? IllustrationType;

        public RepaymentMethod?[] RepaymentMethod;

        public int? CombinedIncome;

        readonly int _minResidentialIncome;

        public GrossIncomeForInterestOnlyValidationRule(NewLoanDataModel model)
            : base(model)
        {
            var config = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            // Falls back to 50000 when no configuration is registered, so the rule and its message
            // still have a threshold.
            _minResidentialIncome = config == null ? 50000 : config.ResidentialMinimumGrossIncomeForInterestOnly;
        }

        #region Overrides of ValidationRule<T>

        /// <summary>
        /// Defines Inputs for the validation model.
        /// </summary>
        protected override void AddInputs()
        {
            AddInput<IllustrationType?>("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput<RepaymentMethod?>("RepaymentMethod", m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.RepaymentMethod);
            AddInput<int?>("CombinedIncome", m => m.CombinedIncome);
        }

        /// <summary>
        /// Defines outputs for the validation model.
        /// </summary>
        protected override void AddOutputs()
        {
            AddOutput<RepaymentMethod?>("RepaymentMethod", m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.RepaymentMethod);
        }

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage =>
            $"For interest only applications the applicants' total gross annual income must be over {_minResidentialIncome:C0}.";

        #endregion

        #region Overrides of ValidationRuleWorkaround<NewLoanDataModel>

        /// <summary>
        /// Sets the outputs based on the inputs.
        /// </summary>
        /// <param name="model">The model.</param>
        public override void SetValidation(NewLoanDataModel model)
        {
            foreach (var mortgage in model.Mortgages)
            {
                // Only the first loan element of each mortgage is checked, and it must already
                // exist or the index throws.
                var repaymentMethod = mortgage.LoanElements[0].RepaymentMethod;
                // Fails only for interest-only or part-and-part repayment with a known combined
                // income below the minimum; an unset repayment method or income never fails here.
                // Example: with a minimum of 50000, an income of 49999 fails and 50000 passes.
                var showMessage = repaymentMethod != null && model.CombinedIncome != null &&
                                  (repaymentMethod == Enums.RepaymentMethod.InterestOnly || repaymentMethod == Enums.RepaymentMethod.PartAndPart) &&
                                  model.CombinedIncome.Value < _minResidentialIncome;

                // A missing illustration type counts as buy-to-let, so the income check only
                // applies once the type is known and is not buy-to-let.
                var isValid =
                    model.Metadata.IllustrationType
                             .GetValueOrDefault(Enums.IllustrationType.BuyToLet)
                        == Enums.IllustrationType.BuyToLet || !showMessage;

                SetResult(mortgage.LoanElements[0] /* The LoanElement must have been created when we get here */,
                    "RepaymentMethod", isValid);
            }
        }

        #endregion
    }
}
