/*
 * Computes a new loan model's CombinedIncome by summing income over every applicant and every
 * employment. The income parts added depend on each employment's status. The registered inputs are
 * the status, share-holding and income fields those parts read, and CombinedIncome is the declared
 * output. ExecuteRule passes the applicants to the total calculation. That calculation calls the
 * shares calculation for self-employed work, and for employees whose share holding reaches the
 * system share percentage.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.RuleEngine;
using DorraBex.Offline.Storage;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Calculates the <see cref="NewLoanDataModel"/> combined income where performing a new loan case (not product transfer neither affordability).
/// </summary>
public class NewLoansCombinedIncomeBusinessRule : BusinessRule<NewLoanDataModel>
{
    #region Input Properties

    /// <summary>
    /// These are the named targets of the inputs registered in AddInputs. The calculation reads the
    /// model directly rather than these arrays.
    /// </summary>
    public EmploymentStatus?[] EmploymentStatus;
    public int?[] SharesHeldInCompany;
    public int?[] AnnualIncome;
    public int?[] Overtime;
    public int?[] Bonus;
    public int?[] Benefits;
    public int?[] PensionIncome;
    public int?[] ProfitShare1;
    public int?[] ProfitShare2;
    #endregion

    public NewLoansCombinedIncomeBusinessRule(NewLoanDataModel model)
        : base(model) { }

    #region Base Methods

    protected override void AddInputs()
    {
        AddInput(nameof(EmploymentStatus), m => m.Applicants.AnyInstance.Employments.AnyInstance.EmploymentStatus);
        AddInput(nameof(SharesHeldInCompany), m => m.Applicants.AnyInstance.Employments.AnyInstance.SharesHeldInCompany);
        AddInput(nameof(AnnualIncome), m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.AnnualIncome);
        AddInput(nameof(Overtime), m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Overtime);
        AddInput(nameof(Bonus), m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Bonus);
        AddInput(nameof(Benefits), m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Benefits);
        AddInput(nameof(PensionIncome), m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.PensionIncome);
        AddInput(nameof(ProfitShare1), m => m.Applicants.AnyInstance.Employments.AnyInstance.SelfEmployment.ProfitShare1);
        AddInput(nameof(ProfitShare2), m => m.Applicants.AnyInstance.Employments.AnyInstance.SelfEmployment.ProfitShare2);
    }

    protected override void AddOutputs()
    {
        AddOutput(nameof(NewLoanDataModel.CombinedIncome), m => m.CombinedIncome);
    }

    #endregion

    #region Execute Methods

    /// <summary>
    /// Calculates the combined income, overriding the behaviour from <see cref="BusinessRule{T}.ExecuteRule"/>
    /// to provide the rule for the combined income.
    /// </summary>
    /// <param name="model">
    /// The new loan data model.
    /// </param>
    public override void ExecuteRule(NewLoanDataModel model)
    {
        model.CombinedIncome = CalculateTotalIncomeAcrossAllApplicants(model.Applicants);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Gets the total sum of all the applicant incomes which contribute to combined income.
    /// </summary>
    /// <param name="applicants">
    /// The collection of applicants.
    /// </param>
    /// <returns>
    /// The sum of all applicant combined incomes.
    /// </returns>
    private static int CalculateTotalIncomeAcrossAllApplicants(IEnumerable<Applicant> applicants)
    {
        int sum = 0;

        foreach (Applicant applicant in applicants)
        {
            foreach (EmploymentDetails employment in applicant.Employments)
            {
                // A null status, or a status with no case below, contributes nothing.
                switch (employment.EmploymentStatus)
                {
                    case Enums.EmploymentStatus.EmployedFullTime:
                    case Enums.EmploymentStatus.EmployedPartTime:
                    case Enums.EmploymentStatus.OnContract:
                        // Employees add salary, overtime, bonus and benefits, each null counted as
                        // 0. For example, 30000, 2000, null and 1000 add 33000.
                        sum += employment.Income.AnnualIncome ?? 0;
                        sum += employment.Income.Overtime ?? 0;
                        sum += employment.Income.Bonus ?? 0;
                        sum += employment.Income.Benefits ?? 0;
                        // Profit shares are added only when a share holding is recorded and is at
                        // least the SharePercentage system parameter.
                        if (employment.SharesHeldInCompany.HasValue && employment.SharesHeldInCompany >= ReferenceDataManager.SystemParameters.SharePercentage)
                        {
                            sum += CalculateSharesIncome(employment.SelfEmployment);
                        }

                        break;
                    case Enums.EmploymentStatus.SelfEmployed:
                        // Self-employed income comes only from the profit shares, with no salary
                        // fields added.
                        sum += CalculateSharesIncome(employment.SelfEmployment);
                        break;
                    case Enums.EmploymentStatus.Retired:
                        // Retired employments add only pension income.
                        sum += employment.Income.PensionIncome ?? 0;
                        break;
                }
            }
        }

        return sum;
    }

    private static int CalculateSharesIncome(SelfEmployment? employment)
    {
        // Missing profit shares count as 0, so a lone first share of 40000 is averaged with 0 to
        // give 20000.
        int income1 = employment.ProfitShare1 ?? 0;
        int income2 = employment.ProfitShare2 ?? 0;

        // When the first share is at least the second, the two are averaged with integer division;
        // otherwise only the first is used. For example, 40000 and 30000 give 35000, 40001 and
        // 40000 give 40000, and 20000 and 30000 give 20000.
        if (income1 >= income2)
        {
            return (income1 + income2) / 2;
        }

        return income1;
    }

    #endregion
}
