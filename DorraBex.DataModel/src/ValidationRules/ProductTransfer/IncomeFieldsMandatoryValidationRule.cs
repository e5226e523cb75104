/*
 * Requires overtime and bonus income on every employment of every applicant when the case is a
 * straight balance swap and the applicant is not within budget. The rule builds on
 * ValidationRuleWorkaround and takes the model in its constructor. SetValidation sets the results
 * by walking the model directly rather than by reading the array fields. Each result is attached
 * to an employment's income object, so every employment gets its own Overtime and Bonus verdict.
 */
using System;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class IncomeFieldsMandatoryValidationRule : ValidationRuleWorkaround<ProductTransferDataModel>
    {
        public IncomeFieldsMandatoryValidationRule(ProductTransferDataModel model) : base(model)
        { }

        protected override void AddInputs()
        {
            AddInput<bool?>("IsStraightBalanceSwap", m => m.IsStraightBalanceSwap);
            AddInput<bool?>("WithinBudget", m => m.FinancialSituation.WithinBudget);
            AddInput<int?>("Overtime", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Overtime);
            AddInput<int?>("Bonus", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Bonus);
        }

        protected override void AddOutputs()
        {
            AddOutput<int?>("Overtime", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Overtime);
            AddOutput<int?>("Bonus", m => m.Applicants.AnyInstance.Employments.AnyInstance.Income.Bonus);
        }

        public Nullable<bool> IsStraightBalanceSwap = null;
        public Nullable<bool> WithinBudget = null;
        public int?[] Overtime = null;
        public int?[] Bonus = null;
        public override string ErrorMessage { get { return "Please complete this mandatory field"; } }

        public override void SetValidation(ProductTransferDataModel model)
        {
            for (int i = 0; i < model.Applicants.AllItemsForLegacy.Count; i++)
            {
                var applicant = model.Applicants.AllItemsForLegacy[i];
                for (int j = 0; j < applicant.Employments.AllItemsForLegacy.Count; j++)
                {
                    var employment = applicant.Employments.AllItemsForLegacy[j];
                    // Both flags need an explicit value, so a null WithinBudget or a null
                    // IsStraightBalanceSwap turns the checks off.
                    var validationRequired = WithinBudget.HasValue && WithinBudget == false;
                    var straightSwap = IsStraightBalanceSwap.HasValue && IsStraightBalanceSwap == true;
                    var income = employment.Income;

                    // Not a straight swap means the field passes. On a straight swap it passes
                    // when WithinBudget is not explicitly false, or when the field has a value.
                    SetResult(income, "Overtime", !straightSwap || !validationRequired || income.Overtime.HasValue ? true : false);
                    SetResult(income, "Bonus", !straightSwap || !validationRequired || income.Bonus.HasValue ? true : false);
                }
            }
        }
    }
}
