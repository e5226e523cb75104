/*
 * Sets a mortgage's overall actual start date to the earliest start date among its loan elements
 * and its additional borrowing. Only elements whose start date is relevant and set are counted.
 */
using System;
using System.Linq;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateActualStartDateBusinessRule : BusinessRule<Mortgage>
    {
        public DateTime?[] ActualStartDates;
        public DateTime? AdditionalBorrowingActualStartDate;

        public CalculateActualStartDateBusinessRule(Mortgage model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => ActualStartDates, m => m.LoanElements.AnyInstance.ActualStartDate);
            AddInput(() => AdditionalBorrowingActualStartDate, m => m.AdditionalBorrowing.ActualStartDate);
        }

        public override void ExecuteRule(Mortgage model)
        {
            var loanElements = model.LoanElements.ToList();
            // Additional borrowing is appended to the new list built by ToList, so it takes part
            // in the minimum without being added to the mortgage's own loan element collection.
            loanElements.Add(model.AdditionalBorrowing);

            // When no element qualifies, the result is DateTime.MinValue rather than null, because
            // Min over an empty sequence would throw.
            model.ActualStartDate = loanElements
                .Where(le => le.IsRelevant(StringUtils.StringFrom.Expr(() => le.ActualStartDate)) && le.ActualStartDate.HasValue)
                .Select(le => le.ActualStartDate.Value)
                .DefaultIfEmpty(DateTime.MinValue)
                .Min();
        }
    }
}
