/*
 * Sums each applicant's relevant income and profit-share figures across all of their employments,
 * stores that total on the applicant and stores the sum over all applicants on the model as
 * CombinedIncome. Values are read straight from the model inside ExecuteRule; the public array
 * fields only carry the names that AddInputs registers the inputs under.
 */
namespace DorraBex.DataModel.BusinessRules;

using Framework.RuleEngine;
using ProductTransfer;
using Utilities;

/// <summary>
/// Performs combined income calculations for product transfer based on applicant income and self employment fields
/// </summary>
public class CombinedIncomeBusinessRule : BusinessRule<ProductTransferDataModel>
{
    public int?[] PensionIncome;
    public int?[] AnnualIncome;
    public int?[] Benefits;
    public int?[] ProfitShare1;
    public int?[] ProfitShare2;

    /// <summary>
    /// Initializes a new instance of the <see cref="CombinedIncomeBusinessRule"/> class.
    /// </summary>
    /// <param name="model">The model.</param>
    public CombinedIncomeBusinessRule(ProductTransferDataModel model) : base(model) { }

    protected override void AddInputs()
    {
        AddInput("PensionIncome", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.PensionIncome);
        AddInput("AnnualIncome", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.AnnualIncome);
        AddInput("Benefits", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Benefits);
        AddInput("ProfitShare1", m => m.Applicants.AnyInstance.Employments.AnyInstance.SelfEmployment.ProfitShare1);
        AddInput("ProfitShare2", m => m.Applicants.AnyInstance.Employments.AnyInstance.SelfEmployment.ProfitShare2);
    }

    public override void ExecuteRule(ProductTransferDataModel model)
    {
        int combinedIncome = 0;

        foreach (Applicant applicant in model.Applicants)
        {
            int applicantIncome = 0;

            foreach (EmploymentDetails employment in applicant.Employments)
            {
                // Employment income
                if (employment.Income.IsRelevant(nameof(Income.PensionIncome)))
                {
                    // Only fields the model marks relevant count, and a relevant field left null
                    // adds 0, so a value kept in an irrelevant field is ignored.
                    applicantIncome += employment.Income.PensionIncome.GetValueOrDefault(0);
                }

                if (employment.Income.IsRelevant(nameof(Income.AnnualIncome)))
                {
                    applicantIncome += employment.Income.AnnualIncome.GetValueOrDefault(0);
                }

                if (employment.Income.IsRelevant(nameof(Income.Benefits)))
                {
                    applicantIncome += employment.Income.Benefits.GetValueOrDefault(0);
                }

                // Self employment profit share
                int profitShare1 = 0;
                int profitShare2 = 0;

                if (employment.SelfEmployment.IsRelevant(nameof(SelfEmployment.ProfitShare1)))
                {
                    profitShare1 = employment.SelfEmployment.ProfitShare1.GetValueOrDefault(0);
                }

                if (employment.SelfEmployment.IsRelevant(nameof(SelfEmployment.ProfitShare2)))
                {
                    profitShare2 = employment.SelfEmployment.ProfitShare2.GetValueOrDefault(0);
                }

                // Takes the first profit share when it is the smaller, otherwise the integer
                // average, which truncates: 30000 and 40000 give 30000, 40000 and 30000 give
                // 35000, and 5 and 4 give 4.
                applicantIncome += profitShare1 < profitShare2 ? profitShare1 : (profitShare1 + profitShare2) / 2;
            }

            // Each execution overwrites the applicant's earlier Income with the freshly summed
            // value.
            applicant.Income = applicantIncome;

            combinedIncome += applicantIncome;
        }

        // With no applicants, or none with relevant figures, CombinedIncome becomes 0 rather than
        // null.
        model.CombinedIncome = combinedIncome;
    }
}
