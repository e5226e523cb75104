/*
 * Copies each applicant's residence move-out date into the move-in date of their optional
 * residence.
 */
using System;
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Completes the MovedInDate.
/// Current logic: set the MovedInDate to the MovedOutDate.
/// </summary>
public class CalculateResidenceOptionalMovedInDate : BusinessRule<NewLoanDataModel>
{
    public DateTime?[] DatesMovedOut;

    public CalculateResidenceOptionalMovedInDate(NewLoanDataModel model)
        : base(model)
    {
    }

    protected override void AddInputs()
    {
        AddInput<DateTime?>(nameof(DatesMovedOut), m => m.Applicants.AnyInstance.Residence.DateMovedOut);
    }

    public override void ExecuteRule(NewLoanDataModel model)
    {
        foreach (var currentApplicant in model.Applicants)
        {
            // Any move-in date already set is overwritten, and a null move-out date is copied as
            // null. The optional residence's own value is never read.
            currentApplicant.ResidenceOptional.DateMovedIn = currentApplicant.Residence.DateMovedOut;
        }
    }
}
