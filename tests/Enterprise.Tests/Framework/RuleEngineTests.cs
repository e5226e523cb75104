/*
 * Exercises the rule engine on a small loan model. Relevance rules decide whether a property
 * applies, business rules write model values from their inputs, and validation attributes sit on
 * properties. BindAndMonitor wires all three to the model. After that, each property change
 * re-runs the rules that read it, and relevance decides which validation errors are reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation.Rules;
using Xunit;

namespace Enterprise.Tests.Framework
{
    /// <summary>
    /// Every setter goes through SetField with a lambda naming the property. The tests rely on
    /// these changes re-running the bound rules and validation.
    /// </summary>
    public class Loan : ModelBase
    {
        public Loan() : base(null)
        {
        }

        private int? _amount;
        /// <summary>
        /// Null fails Mandatory, and a value outside 1 to 500000 fails the range.
        /// </summary>
        [Mandatory]
        [IntRange(1, 500000)]
        public int? Amount { get { return _amount; } set { SetField(ref _amount, value, () => Amount); } }

        private int? _term;
        public int? Term { get { return _term; } set { SetField(ref _term, value, () => Term); } }

        private int? _monthlyCost;
        public int? MonthlyCost { get { return _monthlyCost; } set { SetField(ref _monthlyCost, value, () => MonthlyCost); } }

        private bool? _hasGuarantor;
        public bool? HasGuarantor { get { return _hasGuarantor; } set { SetField(ref _hasGuarantor, value, () => HasGuarantor); } }

        private string _guarantorName;
        /// <summary>
        /// Mandatory, but the relevance rule below can make it not apply, and then its error is not
        /// reported.
        /// </summary>
        [Mandatory]
        public string GuarantorName { get { return _guarantorName; } set { SetField(ref _guarantorName, value, () => GuarantorName); } }
    }

    public class GuarantorNameRelevance : RelevanceRule<Loan>
    {
        /// <summary>
        /// Input field that AddInputs pairs by name with the model's HasGuarantor. The tests show
        /// relevance following that property.
        /// </summary>
        public bool? HasGuarantor;

        protected override void AddInputs() { AddInput(nameof(HasGuarantor), m => m.HasGuarantor); }

        protected override void AddOutputs() { AddOutput("GuarantorName", m => m.GuarantorName); }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Relevant only when the flag is true; both false and null make the name not apply.
            yield return CreateResult("GuarantorName", HasGuarantor == true);
        }
    }

    public class MonthlyCostRule : BusinessRule<Loan>
    {
        public int? Amount;
        public int? Term;

        public MonthlyCostRule(Loan model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(nameof(Amount), m => m.Amount);
            AddInput(nameof(Term), m => m.Term);
        }

        public override void ExecuteRule(Loan model)
        {
            // Integer division on nullable values: 1200 over 12 gives 100, 1200 over 24 gives 50,
            // and a null in either gives null.
            model.MonthlyCost = Amount / Term;
        }
    }

    /// <summary>
    /// Implements the rule interface without deriving from either rule base class, and
    /// BindAndMonitor rejects that.
    /// </summary>
    public class NotARuleBase : IRelevanceRule
    {
    }

    public class RuleEngineTests
    {
        /// <summary>
        /// Binds with no explicit validation rules. The model's validation attributes are still
        /// bound, as the validation test shows.
        /// </summary>
        private static Loan Bind(params IRelevanceRule[] rules)
        {
            var loan = new Loan();
            RuleEngine.BindAndMonitor(loan, rules, new List<IValidationRule>());
            return loan;
        }

        [Fact]
        public void RelevanceRule_IsReEvaluatedWhenItsInputChanges()
        {
            Loan loan = Bind(new GuarantorNameRelevance());

            Assert.False(loan.IsRelevant("GuarantorName"));
            loan.HasGuarantor = true;
            Assert.True(loan.IsRelevant("GuarantorName"));
            loan.HasGuarantor = false;
            Assert.False(loan.IsRelevant("GuarantorName"));
        }

        [Fact]
        public void BusinessRule_WritesTheModelEachTimeAnInputChanges()
        {
            var loan = new Loan { Amount = 1200, Term = 12 };
            // Binding after Amount and Term are set runs the rule at once, so MonthlyCost is
            // already 100 before any change.
            RuleEngine.BindAndMonitor(loan, new IRelevanceRule[] { new MonthlyCostRule(loan) }, new List<IValidationRule>());

            Assert.Equal(100, loan.MonthlyCost);
            loan.Term = 24;
            Assert.Equal(50, loan.MonthlyCost);
        }

        [Fact]
        public void ValidationAttributes_AreBoundAndCheckedOnEveryChange()
        {
            Loan loan = Bind();

            // Amount is null on a new loan, so the mandatory message is the only error.
            Assert.True(loan.HasError("Amount"));
            Assert.Equal(MandatoryValidationRuleMessage, loan.GetErrors("Amount").Cast<string>().Single());
            loan.Amount = 0;
            Assert.Contains("Value must be greater than or equal to 1", loan.GetErrors("Amount").Cast<string>());
            loan.Amount = 600000;
            Assert.Contains("Value must be less than or equal to 500000", loan.GetErrors("Amount").Cast<string>());
            loan.Amount = 1000;
            Assert.False(loan.HasError("Amount"));
        }

        [Fact]
        public void IrrelevantProperty_ReportsNoErrors()
        {
            Loan loan = Bind(new GuarantorNameRelevance());

            // GuarantorName is null and mandatory here, yet reports nothing while HasGuarantor is
            // unset.
            Assert.False(loan.HasError("GuarantorName"));
            Assert.Empty(loan.GetErrors("GuarantorName").Cast<string>());
            loan.HasGuarantor = true;
            Assert.True(loan.HasError("GuarantorName"));
            loan.GuarantorName = "Ann Lee";
            Assert.False(loan.HasError("GuarantorName"));
        }

        [Fact]
        public void BindAndMonitor_RejectsRulesThatAreNotEngineRules()
        {
            Assert.Throws<ArgumentException>(() => Bind(new NotARuleBase()));
        }

        private const string MandatoryValidationRuleMessage = "Please complete this mandatory field";
    }
}
