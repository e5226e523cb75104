/*
 * Finds the latest relevant last-transferred date across a mortgage's loan elements and its
 * additional borrowing, and writes it to the mortgage. AddInputs binds the date fields of the loan
 * elements and of the additional borrowing as inputs, and ExecuteRule works on the model directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateLastTransferredDateBusinessRule : BusinessRule<Mortgage>
    {
        /// <summary>
        /// Holds the LastTransferredDate of every loan element, bound through AnyInstance.
        /// </summary>
        public DateTime?[] LastTransferredDates;
        public DateTime? AdditionalBorrowingLastTransferredDate;

        public CalculateLastTransferredDateBusinessRule(Mortgage model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => LastTransferredDates, m => m.LoanElements.AnyInstance.LastTransferredDate);
            AddInput(() => AdditionalBorrowingLastTransferredDate, m => m.AdditionalBorrowing.LastTransferredDate);
        }

        public override void ExecuteRule(Mortgage model)
        {
            // ToList makes a copy, so appending the additional borrowing leaves the model's
            // LoanElements unchanged.
            var loanElements = model.LoanElements.ToList();
            loanElements.Add(model.AdditionalBorrowing);

            // Takes the latest relevant transferred date. When there is none, the default null
            // becomes DateTime.MinValue rather than null.
            model.LastTransferredDate = loanElements
                .Where(le => le.IsRelevant(StringUtils.StringFrom.Expr(() => le.LastTransferredDate)) && le.LastTransferredDate.HasValue)
                .Select(le => le.LastTransferredDate)
                .DefaultIfEmpty()
                .Max(ltd => ltd.GetValueOrDefault());
        }
    }
}
