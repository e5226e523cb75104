/*
 * Checks, for a product transfer, that the oldest applicant stays within a configured maximum age
 * until the future-dated term of each loan element ends. Configuration supplies the maximum, a
 * residential or a buy-to-let limit chosen by illustration type, and that limit is formatted into
 * the message each result carries. The rule's own ErrorMessage is null. One result is yielded per
 * term, passed its index and attached to the Term output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class AgeAtEndTermValidationRule : ValidationRule<ProductTransferDataModel>
    {
        /// <summary>
        /// Resolved from the service locator when the rule is constructed, so the locator must be
        /// configured before any instance is created.
        /// </summary>
        private readonly IDataModelConfiguration _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
        private const string ErrorMessageConstant = "Applicant age plus Term of Loan must be {0} years or less, to proceed amend the Term of Loan.";

        public IllustrationType? IllustrationType;
        public DateTime? PreferredReviewDate;
        public DateTime?[] DateOfBirth;
        public int?[] TermFutureDated;

        protected override void AddInputs()
        {
            AddInput("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput("PreferredReviewDate", m => m.PreferredReviewDate);
            AddInput("DateOfBirth", m => m.Applicants.AnyInstance.DateOfBirth);
            AddInput("TermFutureDated", m => m.NewMortgage.LoanElements.AnyInstance.TermFutureDated);
        }

        protected override void AddOutputs()
        {
            AddOutput("Term", m => m.NewMortgage.LoanElements.AnyInstance.Term);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Any illustration type other than Residential, including null, takes the buy-to-let
            // limit.
            var maximumAgeAtEndTerm = IllustrationType == Enums.IllustrationType.Residential
                ? _dataModelConfiguration.ProductTransferResidentialMaximumAgeAtEndTerm
                : _dataModelConfiguration.ProductTransferBuyToLetMaximumAgeAtEndTerm;

            var errorMessage = string.Format(ErrorMessageConstant, maximumAgeAtEndTerm);

            for (var termIndex = 0; termIndex < (TermFutureDated?.Length ?? 0); termIndex++)
            {
                // Min over the dates of birth picks the earliest one, which belongs to the oldest
                // applicant. Adding the maximum age gives the latest date on which the term may
                // end.
                var minimumAllowedDate = (DateOfBirth ?? new DateTime?[0]).Min().GetValueOrDefault().AddYears(maximumAgeAtEndTerm);

                // The term ends at the review date plus the term in months. With a limit of 75, an
                // applicant who turns 52 on the review date passes with 276 months, since the term
                // ends exactly at age 75, and fails with 300 months, ending at 77.
                var serverTimeDiff = PreferredReviewDate.GetValueOrDefault().AddMonths(TermFutureDated[termIndex].GetValueOrDefault());

                // A missing illustration type, review date, dates of birth or term skips the check
                // and counts as valid.
                var isValid = IllustrationType == null || PreferredReviewDate == null || DateOfBirth == null || TermFutureDated[termIndex] == null ||
                              minimumAllowedDate >= serverTimeDiff;

                yield return CreateResult("Term", isValid, errorMessage, termIndex);
            }
        }

        public override string ErrorMessage => null;
    }
}
