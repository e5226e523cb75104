/*
 * Checks that a buy-to-let illustration's combined income meets a policy minimum and marks every
 * applicant employment income with the result. AddInputs and AddOutputs bind model paths to names.
 * SetValidation computes one verdict for the whole model. It then writes that verdict to the
 * AnnualIncome and Benefits outputs of every employment of every applicant.
 */
namespace DorraBex.DataModel.ValidationRules
{
    #region Directives
    using System.Linq.Expressions;

    using DorraBex.DataModel.Enums;
    using DorraBex.DataModel.ProductTransfer;
    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    #endregion

    public class BuyToLetMinimumCombinedIncomeValidationRule : ValidationRuleWorkaround<ProductTransferDataModel>
    {
        /// <summary>
        /// Both fields share their names with the inputs registered in AddInputs, and SetValidation
        /// reads these fields rather than the model.
        /// </summary>
        public IllustrationType? IllustrationType;
        public int? CombinedIncome;
               
        public BuyToLetMinimumCombinedIncomeValidationRule(ProductTransferDataModel model)
            : base(model)
        {    
        }

        #region ValidationRuleWorkaround<ProductTransferDataModel> implementation

        protected override void AddInputs()
        {
            AddInput<IllustrationType?>("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput<int?>("CombinedIncome", m => m.CombinedIncome);
        }

        protected override void AddOutputs()
        {
            // AnyInstance registers the path for every applicant and employment, and SetValidation
            // writes one result per concrete income object.
            AddOutput<int?>("AnnualIncome", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.AnnualIncome);
            AddOutput<int?>("Benefits", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Benefits);
        }

        #endregion

        #region Overrides of ValidationRuleWorkaround<ProductTransferDataModel>

        public override void SetValidation(ProductTransferDataModel model)
        {
            // Fails only when the illustration is BuyToLet and CombinedIncome has a value below
            // BuyToLetIncomeMinimum. A null type, another type or a null income all pass. An
            // income exactly at the minimum passes, and one unit below it fails.
            var isValid = (IllustrationType == null || IllustrationType != Enums.IllustrationType.BuyToLet) ||
                (IllustrationType == Enums.IllustrationType.BuyToLet &&
                (CombinedIncome == null || CombinedIncome >= Constants.Policy.BuyToLetIncomeMinimum));

            // The same isValid goes to every income, so all of them flag together. With no
            // applicants, or no employments, no result is set.
            foreach (var applicant in model.Applicants)
            {
                foreach (var applicantEmployment in applicant.Employments)
                {
                    var income = applicantEmployment.Income;
                    SetResult(income, "AnnualIncome", isValid);
                    SetResult(income, "Benefits", isValid);
                }
            }
        }

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            get
            {
                // The "c0" format gives a currency string with no decimals in the current culture.
                return string.Format("Applicant's income must be >= {0}", Constants.Policy.BuyToLetIncomeMinimum.ToString("c0"));
            }
        }

        #endregion
    }
}
