/*
 * Decides which mortgage fields, and which fields of each loan element, are relevant. It combines
 * two inputs, the mortgage type and the per-element repayment methods, with an illustration type
 * and form type that are fixed when the rule is constructed. DetermineRelevance first yields six
 * mortgage-level results, then five results for each entry in RepaymentMethod, each tagged with
 * that entry's index.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class MortgageRequiredFieldRelevanceRule : RelevanceRule<Mortgage>
    {
        /// <summary>
        /// Passed through the constructor, not registered as inputs, so these stay constant for the
        /// life of the rule instance.
        /// </summary>
        private readonly IllustrationType? _illustrationType;
        private readonly FormType? _formType;
        public MortgageType? MortgageType;
        /// <summary>
        /// One entry per loan element, gathered through AnyInstance. An entry's position becomes
        /// the index on that element's results.
        /// </summary>
        public RepaymentMethod?[] RepaymentMethod;

        public MortgageRequiredFieldRelevanceRule(IllustrationType? illustrationType, FormType? formType)
        {
            this._illustrationType = illustrationType;
            this._formType = formType;
        }

        protected override void AddInputs()
        {
            AddInput(nameof(MortgageType), m => m.MortgageType);
            AddInput(nameof(RepaymentMethod), m => m.LoanElements.AnyInstance.RepaymentMethod);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(LoanPurpose), m => m.LoanPurpose);
            AddOutput(nameof(Mortgage.Property.IsPrimaryResidence), m => m.Property.IsPrimaryResidence);
            AddOutput(nameof(Mortgage.Property.PropertyValue), m => m.Property.PropertyValue);
            AddOutput(nameof(Mortgage.LoanElements.AnyInstance.RepaymentMethod), m => m.LoanElements.AnyInstance.RepaymentMethod);
            AddOutput(nameof(Mortgage.OutstandingMortgageBalance), m => m.OutstandingMortgageBalance);
            AddOutput(nameof(Mortgage.LoanElements.AnyInstance.Amount), m => m.LoanElements.AnyInstance.Amount);
            AddOutput(nameof(Mortgage.LoanElements.AnyInstance.CapitalRepaymentAmount), m => m.LoanElements.AnyInstance.CapitalRepaymentAmount);
            AddOutput(nameof(Mortgage.LoanElements.AnyInstance.InterestOnlyAmount), m => m.LoanElements.AnyInstance.InterestOnlyAmount);
            AddOutput(nameof(Mortgage.LoanElements.AnyInstance.TotalAmount), m => m.LoanElements.AnyInstance.TotalAmount);
            AddOutput(nameof(Mortgage.TermInYears), m => m.TermInYears);
            AddOutput(nameof(Mortgage.DateOfExchange), m => m.DateOfExchange);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var hasMortgageType = MortgageType.HasValue;

            // Nullable comparisons are false when the value is null. So a missing illustration
            // type, mortgage type or form type simply counts as "not this case".
            var isBtl =_illustrationType == IllustrationType.BuyToLet;
            var isRemortgage = MortgageType == Enums.MortgageType.Remortgage;
            var isFaf = (_formType == FormType.Faf);

            yield return CreateResult(nameof(LoanPurpose), !isBtl);
            yield return CreateResult(nameof(Mortgage.Property.IsPrimaryResidence), !isBtl);
            // Property value needs a mortgage type and is suppressed only when all three flags are
            // set. For example, a BuyToLet illustration with Remortgage on a Faf form gives false,
            // while the same case on any other form gives true.
            yield return CreateResult(nameof(Mortgage.Property.PropertyValue), hasMortgageType && !(isBtl && isRemortgage && isFaf));
            // Depends on the mortgage type alone: a null type gives false, whatever the
            // illustration or form type.
            yield return CreateResult(nameof(Mortgage.OutstandingMortgageBalance), isRemortgage);
            yield return CreateResult(nameof(Mortgage.TermInYears), hasMortgageType);
            yield return CreateResult(nameof(Mortgage.DateOfExchange), isFaf);

            // Loan Elements
            for (int i = 0; i < RepaymentMethod.Length; i++)
            {
                // Of the five per-element results, only Amount depends on this element's own
                // repayment method. The other four follow the mortgage type alone.
                var hasRepaymentMethod = RepaymentMethod[i].HasValue;
                yield return CreateResult(nameof(Mortgage.LoanElements.AnyInstance.RepaymentMethod), hasMortgageType, i);
                yield return CreateResult(nameof(Mortgage.LoanElements.AnyInstance.Amount), hasMortgageType && hasRepaymentMethod, i);
                yield return CreateResult(nameof(Mortgage.LoanElements.AnyInstance.CapitalRepaymentAmount), hasMortgageType, i);
                yield return CreateResult(nameof(Mortgage.LoanElements.AnyInstance.InterestOnlyAmount), hasMortgageType, i);
                yield return CreateResult(nameof(Mortgage.LoanElements.AnyInstance.TotalAmount), hasMortgageType, i);
            }
        }
    }
}
