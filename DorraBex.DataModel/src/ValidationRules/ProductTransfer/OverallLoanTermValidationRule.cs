/*
 * Checks that each future-dated loan element of a product transfer ends no later than the maximum
 * term measured from the current mortgage's actual start date. The maximum comes from
 * IDataModelConfiguration and differs between residential and other illustration types. Validate
 * reports Term valid outright when there are no future-dated terms or the new term does not exceed
 * the current one; otherwise it checks each element and indexes each result. ErrorMessage quotes
 * the same maximum.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities.ServiceLocation;


namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class OverallLoanTermValidationRule : ValidationRule<ProductTransferDataModel>
    {
        /// <summary>
        /// As a field initializer this is resolved when the rule is constructed, so the service
        /// locator must already hold a registration by then.
        /// </summary>
        private readonly IDataModelConfiguration _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

        public IllustrationType? IllustrationType;
        public DateTime? ActualStartDate;
        public DateTime? PreferredReviewDate;
        public int? TermCurrentMortgage;
        public int? TermNewMortgage;
        public int?[] TermFutureDated;

        protected override void AddInputs()
        {
            AddInput(nameof(IllustrationType), m => m.Metadata.IllustrationType);
            AddInput(nameof(ActualStartDate), m => m.CurrentMortgage.ActualStartDate);
            AddInput(nameof(TermFutureDated), m => m.NewMortgage.LoanElements.AnyInstance.TermFutureDated);
            AddInput(nameof(TermCurrentMortgage), m => m.CurrentMortgage.Term);
            AddInput(nameof(TermNewMortgage), m => m.NewMortgage.Term);
            AddInput(nameof(PreferredReviewDate), m => m.PreferredReviewDate);
        }

        protected override void AddOutputs()
        {
            AddOutput("Term", m => m.NewMortgage.LoanElements.AnyInstance.Term);
        }

        /// <summary>
        /// A null IllustrationType defaults to Residential, so only a known non-residential type
        /// selects the buy-to-let limit.
        /// </summary>
        private int MaxTerm => IllustrationType.GetValueOrDefault(DorraBex.DataModel.Enums.IllustrationType.Residential) != DorraBex.DataModel.Enums.IllustrationType.Residential
            ? _dataModelConfiguration.ProductTransferBuyToLetMaximumLoanTerm
            : _dataModelConfiguration.ProductTransferResidentialMaximumLoanTerm;

        public override IEnumerable<ValidationResult> Validate()
        {
            var validationResults = new List<ValidationResult>();

            // TermNewMortgage <= TermCurrentMortgage is false when either term is null, so missing
            // terms fall through to the per-element check.
            if (TermFutureDated == null || TermFutureDated.Length == 0 || TermNewMortgage <= TermCurrentMortgage)
            {
                validationResults.Add(this.CreateResult("Term", true));
                return validationResults;
            }

            for (int index = 0; index < TermFutureDated.Length; index++)
            {
                // Expiry is PreferredReviewDate plus this element's term in months; a missing
                // review date becomes DateTime.MinValue and a missing term adds 0.
                var expiryDate = PreferredReviewDate.GetValueOrDefault().AddMonths(TermFutureDated[index] ?? 0);
                // Any missing IllustrationType, ActualStartDate or element term makes the element
                // valid. Example: with MaxTerm 25 and a term of 120 months, the element is valid
                // only if the review date is at most 15 years after the start.
                var isValid = !IllustrationType.HasValue || !ActualStartDate.HasValue || !TermFutureDated[index].HasValue || ActualStartDate.Value.AddYears(MaxTerm) >= expiryDate;
                validationResults.Add(this.CreateResult("Term", isValid, ErrorMessage, index));
            }

            return validationResults;
        }


        /// <summary>
        /// Uses the same MaxTerm as Validate, so the message and the check agree for the current
        /// IllustrationType.
        /// </summary>
        public override string ErrorMessage
        {
            get { return string.Format("Maximum term is {0} years from the original completion date", MaxTerm); }
        }
    }
}
