using DorraBex.Framework.Model;
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// When performing a Product Transfer as a straight balance swap where the financial situation is not
/// within budget, we need to restrict the applicants to having a single employment only
/// (can't have more than one employer).
/// </summary>
public class EnforceSingleEmploymentLimitWhereNotWithinBudget : BusinessRule<ProductTransferDataModel>
{
    public bool? IsStraightBalanceSwap;
    public bool? WithinBudget;

    public EnforceSingleEmploymentLimitWhereNotWithinBudget(ProductTransferDataModel model)
        : base(model)
    {
    }

    protected override void AddInputs()
    {
        AddInput(nameof(IsStraightBalanceSwap), m => m.IsStraightBalanceSwap);
        AddInput(nameof(WithinBudget), m => m.FinancialSituation.WithinBudget);
    }

    protected override void AddOutputs()
    {
        // Declared as an output because this rule removes items from the employments collection.
        AddOutput<ModelCollection<EmploymentDetails>>(nameof(Applicant.Employments), m => m.Applicants.AnyInstance.Employments);
    }

    public override void ExecuteRule(ProductTransferDataModel model)
    {
        // Remove any additional employment details, keeping only the primary employer details.
        for (int i = 0; i < model.Applicants.AllItemsForLegacy.Count; i++)
        {
            Applicant? applicant = model.Applicants.AllItemsForLegacy[i];

            // Only enforced for a straight balance swap where the financial situation is not within budget.
            if (IsStraightBalanceSwap == true && WithinBudget == false)
            {
                ModelCollection<EmploymentDetails>? applicantEmployments = applicant.Employments;

                // Keeps only the first item, treated as the primary employment. Removing index 1
                // repeatedly shrinks the list until one remains; an empty list is left empty.
                while (applicantEmployments.Count > 1)
                {
                    applicantEmployments.Remove(applicantEmployments[1]);
                }
            }
        }
    }
}
