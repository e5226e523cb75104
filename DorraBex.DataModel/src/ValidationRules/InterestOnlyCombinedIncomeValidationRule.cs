/*
 * Requires a minimum combined income for residential interest-only or part-and-part additional
 * borrowing. The rule derives from ValidationRuleWorkaround and takes the model in its
 * constructor. In SetValidation it walks every applicant's employments and writes one shared pass
 * or fail onto each income's AnnualIncome and Benefits.
 */
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.DataModel;
using System.Linq.Expressions;

using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.ValidationRules
{
    public class InterestOnlyCombinedIncomeValidationRule : ValidationRuleWorkaround<ProductTransferDataModel>
    {
        public int? CombinedIncome;
        public RepaymentMethod? RepaymentMethod;
        public IllustrationType? IllustrationType;

        public InterestOnlyCombinedIncomeValidationRule(ProductTransferDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput("CombinedIncome", m => m.CombinedIncome);
            AddInput("RepaymentMethod", m => m.NewMortgage.AdditionalBorrowing.RepaymentMethod);
            AddInput("IllustrationType", m => m.Metadata.IllustrationType);
        }

        protected override void AddOutputs()
        {
            AddOutput("AnnualIncome", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.AnnualIncome);
            AddOutput("Benefits", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Benefits);
        }

        private bool IsInterestOnly()
        {
            // Part-and-part repayment is treated the same as interest-only here.
            return RepaymentMethod == DorraBex.DataModel.Enums.RepaymentMethod.InterestOnly || RepaymentMethod == DorraBex.DataModel.Enums.RepaymentMethod.PartAndPart;
        }

        private bool IsResidential()
        {
            return IllustrationType == DorraBex.DataModel.Enums.IllustrationType.Residential;
        }

        private bool HaveData()
        {
            // If any of the three inputs is missing, the check is skipped and the rule passes.
            return (this.RepaymentMethod != null) && (this.CombinedIncome != null) && (this.IllustrationType != null);
        }

        public override void SetValidation(ProductTransferDataModel model)
        {
            // HaveData guarantees CombinedIncome is non-null before the comparison. Example:
            // residential, interest-only and income below the minimum fails. The same income on
            // any other illustration type or repayment method passes.
            var passed = !(HaveData() && IsResidential() && IsInterestOnly()) ||
                         CombinedIncome >= Constants.Policy.InterestOnlyCombinedIncomeMinimum;

            // Every income across all applicants gets the same pass value, since the check is on
            // the combined figure.
            foreach (var applicant in model.Applicants)
            {
                foreach (var employmentDetails in applicant.Employments)
                {
                    var income = employmentDetails.Income;
                    SetResult(income, "AnnualIncome", passed);
                    SetResult(income, "Benefits", passed);
                }
            }
        }

        /// <summary>
        /// C0 formats the minimum as currency with no decimals in the current culture.
        /// </summary>
        public override string ErrorMessage => "Combined applicant's income must be >= " + Constants.Policy.InterestOnlyCombinedIncomeMinimum.ToString("C0");
    }
}
