/*
 * Flags a product transfer's new mortgage as lending into retirement when any applicant's age at
 * the end of the new term reaches their retirement threshold. For residential illustrations, an
 * age at term end inside a policy age band also sets the flag. ExecuteRule writes the result of a
 * static check over all applicants.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using Policy = DorraBex.DataModel.ValidationRules.Constants.Policy;
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateIsLendingIntoRetirementBusinessRule : BusinessRule<ProductTransferDataModel>
    {
        public IllustrationType? IllustrationType;
        public int?[] RetirementAge;
        public int?[] Age;
        public int? Term;

        public CalculateIsLendingIntoRetirementBusinessRule(ProductTransferDataModel model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => IllustrationType, model => model.Metadata.IllustrationType);
            AddInput(() => RetirementAge, model => model.Applicants.AnyInstance.Retirement.RetirementAge);
            AddInput(() => Age, model => model.Applicants.AnyInstance.Age);
            AddInput(() => Term, model => model.NewMortgage.Term);
        }

        public override void ExecuteRule(ProductTransferDataModel model)
        {
            model.NewMortgage.IsLendingIntoRetirement = IsLendingIntoRetirement(model);
        }

        private static bool IsLendingIntoRetirement(ProductTransferDataModel model)
        {
            var isLendingIntoRetirement = false;

            foreach (var applicant in model.Applicants)
            {
                // The term is divided by 12 with integer division, which drops partial years, and
                // a null age or term counts as zero. Example: age 45 and term 250 gives 45 + 20 =
                // 65.
                var ageAtEndOfTerm = applicant.Age.GetValueOrDefault() + model.NewMortgage.Term.GetValueOrDefault() / 12;

                // Once any applicant matches, the flag stays true. The first test needs age at
                // term end to be at least one past the retirement age, and a null retirement age
                // makes that comparison false.
                if (!isLendingIntoRetirement &&
                    (ageAtEndOfTerm >= applicant.Retirement.RetirementAge + 1 ||
                        (model.Metadata.IllustrationType.HasValue &&
                        model.Metadata.IllustrationType == Enums.IllustrationType.Residential &&
                        ageAtEndOfTerm >= Policy.MaxAgeForEmployedIncome &&
                        ageAtEndOfTerm <= Policy.MaxAgeAtTermForAdditionalBorrowing)))
                {
                    isLendingIntoRetirement = true;
                }
            }

            return isLendingIntoRetirement;
        }
    }
}
