/*
 * Stops residential illustrations from pairing debt consolidation with a repayment method other
 * than capital and interest. The repayment method and the illustration type are single inputs.
 * Purpose holds one entry per borrowing purpose, and Validate returns one result per entry.
 * Because Purpose is the only output, errors attach to the individual purpose fields.
 */
namespace DorraBex.DataModel.ValidationRules
{
    #region Directives 

    using System.Linq.Expressions;
    using System.Collections.Generic;

    using DorraBex.DataModel.Enums;
    using DorraBex.DataModel.ProductTransfer;
    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;

    #endregion

    public class DebtConsolidationValidationRule : ValidationRule<ProductTransferDataModel>
    {
        #region Fields

        public RepaymentMethod? RepaymentMethod;
        /// <summary>
        /// The array is indexed in step with the additional-borrowing purposes, and its length sets
        /// how many results Validate returns.
        /// </summary>
        public BorrowingPurpose?[] Purpose;
        public IllustrationType? IllustrationType;

        #endregion

        #region Overrides of ValidationRule<ProductTransferDataModel>

        /// <summary>
        /// Defines Inputs for the validation model.
        /// </summary>
        protected override void AddInputs()
        {
            AddInput<RepaymentMethod?>("RepaymentMethod", m => m.NewMortgage.AdditionalBorrowing.RepaymentMethod);
            AddInput<BorrowingPurpose?>("Purpose", m => m.NewMortgage.AdditionalBorrowing.Purposes.AnyInstance.Purpose);
            AddInput<IllustrationType?>("IllustrationType", m => m.Metadata.IllustrationType);
        }

        /// <summary>
        /// Defines outputs for the validation model.
        /// </summary>
        protected override void AddOutputs()
        {
            AddOutput<BorrowingPurpose?>("Purpose", m => m.NewMortgage.AdditionalBorrowing.Purposes.AnyInstance.Purpose);
        }

        /// <summary>
        /// Validate the current state of the product transfer data model.
        /// </summary>
        /// <returns>
        /// An enumerable of all <see cref="T:DorraBex.Framework.Validation.ValidationResult"/>s for 
        /// product transfer data model.
        /// </returns>
        public override IEnumerable<ValidationResult> Validate()
        {
            // The results are built into a list rather than yielded, so the whole check runs when
            // Validate is called. An empty Purpose gives an empty list.
            var results = new List<ValidationResult>();

            for (var purposeIndex = 0; purposeIndex < Purpose.Length; purposeIndex++)
            {
                // Invalid only when all of these hold: the type is Residential, both values are
                // non-null, the method is not CapitalAndInterest, and this purpose is
                // DebtConsolidation. For example, take Residential with InterestOnly and purposes
                // [null, DebtConsolidation]. Index 0 passes because it is null, and index 1 fails.
                var valid =
                    IllustrationType != Enums.IllustrationType.Residential ||
                    RepaymentMethod == null ||
                    Purpose[purposeIndex] == null ||
                    RepaymentMethod == DorraBex.DataModel.Enums.RepaymentMethod.CapitalAndInterest ||
                    Purpose[purposeIndex] != BorrowingPurpose.DebtConsolidation;

                // purposeIndex ties the result to the matching purpose instance. A passing result
                // is still added for every index.
                results.Add(CreateResult("Purpose", valid, ErrorMessage, purposeIndex));
            }

            return results;
        }

        #endregion

        #region Overrides of ValidationRule<ProductTransferDataModel>

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            get { return "You cannot use debt consolidation with an interest only loan"; }
        }

        #endregion
    }
}
