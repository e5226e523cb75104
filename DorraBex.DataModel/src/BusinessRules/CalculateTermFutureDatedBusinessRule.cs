namespace DorraBex.DataModel.BusinessRules;

using System;
using Framework.RuleEngine;
using Framework.Services;
using ProductTransfer;
using Utilities;

/// <summary>
/// If the loan term ends before the preferred review date then the remaining term at the
/// review date needs to be recorded for application purposes. This rule calculates that
/// value for loan elements and additional borrowing
/// </summary>
public class CalculateTermFutureDatedBusinessRule : BusinessRule<ProductTransferDataModel>
{
    private readonly IDateTimeService _dateTimeService;
    public DateTime? PreferredReviewDate;
    public int?[] Term;
    public int? AdditionalBorrowingTerm;

    /// <summary>
    /// Initializes a new instance of the <see cref="CalculateTermFutureDatedBusinessRule"/> class.
    /// </summary>
    /// <param name="model">An instance of the single mortgages model</param>
    /// <param name="dateTimeService">An instance of the date and time service</param>
    public CalculateTermFutureDatedBusinessRule(ProductTransferDataModel model, IDateTimeService dateTimeService) : base(model)
    {
        _dateTimeService = dateTimeService;
    }

    /// <inheritdoc />
    protected override void AddInputs()
    {
        AddInput("PreferredReviewDate", m => m.PreferredReviewDate);
        AddInput("Term", m => m.NewMortgage.LoanElements.AnyInstance.Term);
        AddInput("AdditionalBorrowingTerm", m => m.NewMortgage.AdditionalBorrowing.Term);
    }

    /// <inheritdoc />
    public override void ExecuteRule(ProductTransferDataModel model)
    {
        var now = _dateTimeService.Now;

        foreach (var loanElement in model.NewMortgage.LoanElements)
        {
            if (loanElement.IsRelevant(nameof(loanElement.Term)) && loanElement.Term != null)
            {
                if (model.PreferredReviewDate != null)
                {
                    // Counting starts at the first day of next month, so a term of 300 runs from
                    // then to 300 months later.
                    var monthsToPreferredReview = GetMonths(now.FirstDayOfNextMonth());
                    var monthsAtEndOfTerm = monthsToPreferredReview + loanElement.Term.Value;
                    // Example: next month is month 24301 and the term is 300, so the term ends at
                    // 24601; a review date at 24361 leaves 240.
                    var monthsAtPreferredReview = GetMonths(model.PreferredReviewDate.Value);

                    // The result can be negative or zero when the review date falls on or after
                    // the term end.
                    loanElement.TermFutureDated = monthsAtEndOfTerm - monthsAtPreferredReview;
                }
                else
                {
                    loanElement.TermFutureDated = null;
                }
            }
            else
            {
                loanElement.TermFutureDated = null;
            }
        }

        var additionalBorrowing = model.NewMortgage.AdditionalBorrowing;
        if (additionalBorrowing.IsRelevant(nameof(additionalBorrowing.Term)) && additionalBorrowing.Term != null)
        {
            // Additional borrowing keeps its own term unchanged; no review date offset is applied.
            model.NewMortgage.AdditionalBorrowing.TermFutureDated = model.NewMortgage.AdditionalBorrowing.Term;
        }
        else
        {
            model.NewMortgage.AdditionalBorrowing.TermFutureDated = null;
        }
    }

    /// <summary>
    /// Gets the total number of months counted from the start of the calendar to the given date
    /// </summary>
    /// <param name="date">Date to get the month count for</param>
    /// <returns>Total months up to the date's month</returns>
    private int GetMonths(DateTime date)
    {
        // Day of month is ignored: 31 March and 1 March give the same count, so differences are
        // whole calendar months.
        return (date.Year * 12) + date.Month;
    }
}
