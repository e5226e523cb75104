/*
 * Checks every repayment vehicle's maturity date against a limit. The limit is the last day of
 * next month plus the loan term in years. AddInputs binds the mortgage term and the maturity date
 * of each vehicle. Validate then emits one indexed result per vehicle, or a single passing result
 * when there is nothing to compare. The error text includes the computed limit, so it is rebuilt
 * on each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class RepaymentVehicleMaturityDateRule: ValidationRule<Mortgage>
    {
        public RepaymentVehicleMaturityDateRule()
        {
            Name = "Repayment Strategy Maturity Date Rule";
        }

        public int? TermOfLoan;
        public DateTime?[] MaturityDate;
        private string _errorMessage;

        protected override void AddInputs()
        {
            AddInput("TermOfLoan", property => property.TermInYears);
            AddInput("MaturityDate", property => property.RepaymentVehicles.AnyInstance.MaturityDate);
        }
        protected override void AddOutputs()
        {
            AddOutput("MaturityDate", property => property.RepaymentVehicles.AnyInstance.MaturityDate);
        }
        public override IEnumerable<ValidationResult> Validate()
        {
            var validationResults = new List<ValidationResult>();
            // Cleared first, so the message is empty after an early return.
            _errorMessage = string.Empty;

            // Without a term, or with no maturity date entered at all, the rule reports a single
            // unindexed pass rather than one result per vehicle.
            if (!TermOfLoan.HasValue || !MaturityDate.Any((md => md.HasValue)))
            {
                return new List<ValidationResult>
                {
                    CreateResult(Keys.MaturityDate, true)
                };
                
            }
            // Moving back (day - 1) days gives the first of this month. Adding two months and then
            // taking away one day gives the last day of next month, and the term is added last.
            // For example, on any day in March with a 25-year term, the limit is 30 April, 25
            // years on.
            var latestTerm = DateTime.Now.Date.AddDays(- DateTime.Now.Day + 1).AddMonths(2).AddDays(-1).AddYears(TermOfLoan.Value);

            for (var i = 0; i < MaturityDate.Length; i++)
            {
                // The comparison is inclusive, and latestTerm is at midnight. A blank date passes.
                var isOk = !MaturityDate[i].HasValue || MaturityDate[i].Value <= latestTerm;
                // The message must be set before CreateResult runs, because the ErrorMessage
                // passed to it reads _errorMessage.
                _errorMessage = String.Format("The date must be before {0} (end of the next month + term)",
                    latestTerm.ToString("dd/MM/yyyy"));
                validationResults.Add(CreateResult(Keys.MaturityDate, isOk , ErrorMessage, i));
            }
            return validationResults;


        }
        public override string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
        }
    }
}
