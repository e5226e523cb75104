/*
 * Decides which income fields apply in a product transfer separately for each employment of each
 * applicant. It works from the straight-balance-swap and within-budget answers and from that
 * employment's own status. SetRelevance walks the applicant and employment lists and records a
 * result for each Income instance and each employment, so instances can differ. Two flags split
 * the cases. An explicit swap that is explicitly over budget opens most fields, while a non-swap
 * opens them by status.
 */
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    /// <summary>
    /// Takes the model in its constructor and overrides SetRelevance to record per-instance
    /// results, rather than returning a result list as the parameterless rules do.
    /// </summary>
    public class ProductTransferIncomeFieldsRelevanceRule : RelevanceRuleWorkaround<ProductTransferDataModel>
    {
        /// <summary>
        /// Registered as an input, but SetRelevance reads each employment's status straight from
        /// the model rather than from this array.
        /// </summary>
        public EmploymentStatus?[] EmploymentStatus;
        public bool? IsStraightBalanceSwap;
        public bool? WithinBudget;

        public ProductTransferIncomeFieldsRelevanceRule(ProductTransferDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput<EmploymentStatus?>("EmploymentStatus", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmploymentStatus);
            AddInput<bool?>("IsStraightBalanceSwap", m => m.IsStraightBalanceSwap);
            AddInput<bool?>("WithinBudget", m => m.FinancialSituation.WithinBudget);
        }

        protected override void AddOutputs()
        {
            AddOutput<Income>("Income", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income);
            AddOutput<int?>("AnnualIncome", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.AnnualIncome);
            AddOutput<int?>("PensionIncome", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.PensionIncome);
            AddOutput<int?>("Overtime", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Overtime);
            AddOutput<int?>("Bonus", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Bonus);
            AddOutput<int?>("Benefits", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Benefits);
        }

        public override void SetRelevance(ProductTransferDataModel model)
        {
            for (int i = 0; i < model.Applicants.AllItemsForLegacy.Count; i++)
            {
                var applicant = model.Applicants.AllItemsForLegacy[i];
                for (int j = 0; j < applicant.Employments.AllItemsForLegacy.Count; j++)
                {
                    var employment = applicant.Employments.AllItemsForLegacy[j];

                    // True only when WithinBudget is explicitly false and IsStraightBalanceSwap
                    // explicitly true, and null in either leaves it false. A swap that is within
                    // budget, or whose budget answer is unknown, matches neither branch below, so
                    // all of its income fields are irrelevant.
                    bool isNotWithinBudgetAndIsStraightBalanceSwap = WithinBudget.HasValue && !WithinBudget.Value && IsStraightBalanceSwap.HasValue && IsStraightBalanceSwap.Value;
                    // A null swap answer counts as not a swap here, so the second branch of each
                    // condition then applies.
                    bool isStraightBalanceSwap = IsStraightBalanceSwap.HasValue && IsStraightBalanceSwap.Value;

                    var incomeProductTransfer = employment.Income;

                    // Annual income applies to an over-budget swap with any set status other than
                    // NotApplicable, and otherwise to part-time, full-time or contract employment.
                    SetResult(incomeProductTransfer, nameof(incomeProductTransfer.AnnualIncome),
                        ((isNotWithinBudgetAndIsStraightBalanceSwap && employment.EmploymentStatus.HasValue && employment.EmploymentStatus.Value != Enums.EmploymentStatus.NotApplicable) ||
                        (!isStraightBalanceSwap && employment.EmploymentStatus.HasValue && (employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime || employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime || employment.EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)))
                        );

                    // Pension income applies to an over-budget swap with any set status except
                    // Retired, and to a non-swap only when the status is Retired.
                    SetResult(incomeProductTransfer, nameof(incomeProductTransfer.PensionIncome),
                        ((isNotWithinBudgetAndIsStraightBalanceSwap && employment.EmploymentStatus.HasValue  && employment.EmploymentStatus.Value != Enums.EmploymentStatus.Retired)  ||
                         (!isStraightBalanceSwap && employment.EmploymentStatus.HasValue  && employment.EmploymentStatus.Value == Enums.EmploymentStatus.Retired))
                        );

                    // Overtime, and Bonus below, ignore status for an over-budget swap, so they
                    // apply even when the status is unset.
                    SetResult(incomeProductTransfer, nameof(incomeProductTransfer.Overtime),
                        ((isNotWithinBudgetAndIsStraightBalanceSwap) ||
                         (!isStraightBalanceSwap && employment.EmploymentStatus.HasValue && (employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime || employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime || employment.EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)))
                        );

                    SetResult(incomeProductTransfer, nameof(incomeProductTransfer.Bonus),
                       ((isNotWithinBudgetAndIsStraightBalanceSwap) ||
                        (!isStraightBalanceSwap && employment.EmploymentStatus.HasValue && (employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime || employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime || employment.EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)))
                       );

                    // Benefits applies only to the first employment of each applicant, only for
                    // employed, contract or Benefits status, and only when the swap answer is
                    // explicitly false. Unlike the other fields, a null swap answer keeps it
                    // hidden.
                    SetResult(incomeProductTransfer, nameof(incomeProductTransfer.Benefits),
                        (j == 0 &&
                         ((employment.EmploymentStatus.HasValue && (employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime || employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime || employment.EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)) ||
                          employment.EmploymentStatus.HasValue && employment.EmploymentStatus.Value == Enums.EmploymentStatus.Benefits) &&
                         IsStraightBalanceSwap.HasValue &&
                         !IsStraightBalanceSwap.Value)
                        );

                    // For a non-swap the Income object covers employed, contract, Retired and
                    // Benefits statuses, and for an over-budget swap any set status except
                    // NotApplicable. Example: no swap answer and status Retired opens Income and
                    // PensionIncome but not AnnualIncome, Overtime, Bonus or Benefits.
                    SetResult(employment, nameof(employment.Income),
                        ((isNotWithinBudgetAndIsStraightBalanceSwap && employment.EmploymentStatus.HasValue 
                          && employment.EmploymentStatus.Value != Enums.EmploymentStatus.NotApplicable) ||
                        (!isStraightBalanceSwap 
                         && employment.EmploymentStatus.HasValue 
                         && (employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime
                             || employment.EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime
                             || employment.EmploymentStatus.Value == Enums.EmploymentStatus.Retired
                             || employment.EmploymentStatus.Value == Enums.EmploymentStatus.Benefits
                             || employment.EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)))
                       );
                }
            }
        }
    }
}
