/*
 * Six relevance rules turn answers on a product transfer model, its future costs, court judgements
 * and past bankruptcies into show or hide results for dependent fields. Each rule maps its public
 * nullable fields to model values in AddInputs, names the members it governs in AddOutputs, and in
 * DetermineRelevance returns one result per output under the same nameof string. Answers are
 * tested against true or false explicitly, so null matches neither and in most places hides the
 * dependent field. Several rules read the straight balance swap and within budget answers, and
 * FutureCostsRelevanceRule governs the FutureCosts object whose detail fields
 * FutureCostsFieldsRelevanceRule governs.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    /// <summary>
    /// Chooses which monthly outgoing fields show. Residential cases split into fields for a new
    /// arrangement and debt fields for a straight balance swap, while buy-to-let cases can show
    /// only child support and the group, and only when additional borrowing is required or the
    /// repayment method or term is changing.
    /// </summary>
    public class ExpenditureFieldsRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        /// <summary>
        /// Each field holds the value of the model member given to AddInputs under its name; null
        /// stands for an unanswered question.
        /// </summary>
        public IllustrationType? IllustrationType;
        public bool? IsStraightBalanceSwap;
        public bool? IsRepaymentMethodChanging;
        public bool? IsTermChanging;
        public bool? WithinBudget;
        public bool? RequiresAdditionalBorrowing;

        protected override void AddInputs()
        {
            AddInput(nameof(IllustrationType), mrdm => mrdm.Metadata.IllustrationType);
            AddInput(nameof(IsStraightBalanceSwap), mrdm => mrdm.IsStraightBalanceSwap);
            AddInput(nameof(IsRepaymentMethodChanging), mrdm => mrdm.IsRepaymentMethodChanging);
            AddInput(nameof(IsTermChanging), mrdm => mrdm.IsTermChanging);
            AddInput(nameof(WithinBudget), mrdm => mrdm.FinancialSituation.WithinBudget);
            AddInput(nameof(RequiresAdditionalBorrowing), mrdm => mrdm.RequiresAdditionalBorrowing);
        }

        /// <summary>
        /// Output names come from the Expenditure type via nameof while the selectors reach into
        /// MonthlyOutgoings; DetermineRelevance uses the same nameof expressions, so renaming a
        /// property updates both sides.
        /// </summary>
        protected override void AddOutputs()
        {
            AddOutput(nameof(Expenditure.GroundRent), mrdm => mrdm.FinancialSituation.MonthlyOutgoings.GroundRent);
            AddOutput(nameof(Expenditure.ServiceCharge), mrdm => mrdm.FinancialSituation.MonthlyOutgoings.ServiceCharge);
            AddOutput(nameof(Expenditure.Childcare), mrdm => mrdm.FinancialSituation.MonthlyOutgoings.Childcare);
            AddOutput(nameof(Expenditure.RemainingLoanDebt), mrdm => mrdm.FinancialSituation.MonthlyOutgoings.RemainingLoanDebt);
            AddOutput(nameof(Expenditure.RemainingCardDebt), mrdm => mrdm.FinancialSituation.MonthlyOutgoings.RemainingCardDebt);
            AddOutput(nameof(Expenditure.RemainingMortgageDebt), mrdm => mrdm.FinancialSituation.MonthlyOutgoings.RemainingMortgageDebt);
            AddOutput(nameof(Expenditure.ChildSupport), a => a.FinancialSituation.MonthlyOutgoings.ChildSupport);
            AddOutput(nameof(Expenditure.Household), a => a.FinancialSituation.MonthlyOutgoings.Household);
            AddOutput(nameof(Expenditure.Housekeeping), a => a.FinancialSituation.MonthlyOutgoings.Housekeeping);
            AddOutput(nameof(Expenditure.Investments), a => a.FinancialSituation.MonthlyOutgoings.Investments);
            AddOutput(nameof(Expenditure.Travel), a => a.FinancialSituation.MonthlyOutgoings.Travel);
            // The whole outgoings group has its own result, which must stay at least as broad as
            // its fields or they are hidden with it.
            AddOutput(nameof(FinancialSituation.MonthlyOutgoings), a => a.FinancialSituation.MonthlyOutgoings);
        }

        /// <summary>
        /// Reduces the six inputs to four flags, then sets each of the twelve outputs from them.
        /// Example: residential with swap false shows ground rent, service charge, childcare, the
        /// five general fields and the group; residential, swap true, WithinBudget false shows the
        /// three debt fields, the general fields and the group; residential, swap true,
        /// WithinBudget true hides all twelve.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Comparisons with a null illustration type give false, so neither residential nor
            // buy-to-let fields show until it is set.
            var isResidential = IllustrationType == DorraBex.DataModel.Enums.IllustrationType.Residential;
            var isBTL = IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet;
            // A null swap answer counts as not a swap, so a residential case with it unanswered
            // still shows ground rent, service charge and childcare.
            var isStraightBalanceSwap = IsStraightBalanceSwap == true;
            // Despite its name this is true when WithinBudget is true; every test below uses it
            // with that meaning.
            var notWithinBudget = WithinBudget == true;
            // Despite its name this holds for any illustration type; isBTL is checked separately
            // where it is used.
            var isBTLandRequiresAdditionalBorrowing = RequiresAdditionalBorrowing == true || IsRepaymentMethodChanging == true || IsTermChanging == true;

            // Residential and either not a straight balance swap or not answered as within budget.
            // Example: swap = true, WithinBudget = null gives true.
            bool isRelevant = isResidential && (!isStraightBalanceSwap || !notWithinBudget);

            // Ground rent, service charge and childcare need swap not true while the debt fields
            // need swap true, so the two sets never show together. Every field condition implies
            // isRelevant or the buy-to-let branch, so the group result is true whenever any of its
            // fields is.
            return new[]
            {
                CreateResult(nameof(Expenditure.GroundRent), isResidential && !isStraightBalanceSwap),
                CreateResult(nameof(Expenditure.ServiceCharge), isResidential && !isStraightBalanceSwap),
                CreateResult(nameof(Expenditure.Childcare), isResidential && !isStraightBalanceSwap),
                CreateResult(nameof(Expenditure.RemainingLoanDebt), isResidential && !notWithinBudget && isStraightBalanceSwap),
                CreateResult(nameof(Expenditure.RemainingCardDebt), isResidential && !notWithinBudget && isStraightBalanceSwap),
                CreateResult(nameof(Expenditure.RemainingMortgageDebt), isResidential && !notWithinBudget && isStraightBalanceSwap),
                CreateResult(nameof(Expenditure.ChildSupport), isRelevant || (isBTL && isBTLandRequiresAdditionalBorrowing)),
                CreateResult(nameof(Expenditure.Household), isRelevant),
                CreateResult(nameof(Expenditure.Housekeeping), isRelevant),
                CreateResult(nameof(Expenditure.Investments), isRelevant),
                CreateResult(nameof(Expenditure.Travel), isRelevant),
                CreateResult(nameof(FinancialSituation.MonthlyOutgoings), isRelevant || (isBTL && isBTLandRequiresAdditionalBorrowing))
            };
        }
    }

    /// <summary>
    /// Reads only the swap answer, so illustration type plays no part. Unlike the ground rent
    /// fields, which show on a null swap answer, the history needs an explicit no.
    /// </summary>
    public class FinancialHistoryRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public bool? IsStraightBalanceSwap;

        protected override void AddInputs()
        {
            AddInput(nameof(IsStraightBalanceSwap), mrdm => mrdm.IsStraightBalanceSwap);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(FinancialHistory), mrdm => mrdm.FinancialHistory);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Financial history shows only on an explicit "no"; null hides it.
            var isRelevant = IsStraightBalanceSwap.HasValue && !IsStraightBalanceSwap.Value;
            return new[] { CreateResult(nameof(FinancialHistory), isRelevant) };
        }
    }

    /// <summary>
    /// Works on a FutureCosts object: each of the three yes/no flags opens its own details field,
    /// independently of the others; whether the object itself shows is decided by
    /// FutureCostsRelevanceRule.
    /// </summary>
    public class FutureCostsFieldsRelevanceRule : RelevanceRule<FutureCosts>
    {
        public bool? Expenditure;
        public bool? Income;
        public bool? Commitments;

        protected override void AddInputs()
        {
            AddInput(nameof(Expenditure), fc => fc.Expenditure);
            AddInput(nameof(Income), fc => fc.Income);
            AddInput(nameof(Commitments), fc => fc.Commitments);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(FutureCosts.ExpenditureDetails), fc => fc.ExpenditureDetails);
            AddOutput(nameof(FutureCosts.IncomeDetails), fc => fc.IncomeDetails);
            AddOutput(nameof(FutureCosts.CommitmentsDetails), fc => fc.CommitmentsDetails);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Comparing with true makes null and false both hide the details field.
            return new[]
            {
                CreateResult(nameof(FutureCosts.ExpenditureDetails), Expenditure == true),
                CreateResult(nameof(FutureCosts.IncomeDetails), Income == true),
                CreateResult(nameof(FutureCosts.CommitmentsDetails), Commitments == true)
            };
        }
    }

    /// <summary>
    /// Governs the whole FutureCosts object inside FinancialSituation from the swap and within
    /// budget answers.
    /// </summary>
    public class FutureCostsRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public bool? IsStraightBalanceSwap;
        public bool? WithinBudget;

        protected override void AddInputs()
        {
            AddInput(nameof(IsStraightBalanceSwap), mrdm => mrdm.IsStraightBalanceSwap);
            AddInput(nameof(WithinBudget), mrdm => mrdm.FinancialSituation.WithinBudget);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(FutureCosts), mrdm => mrdm.FinancialSituation.FutureCosts);
        }

        /// <summary>
        /// Example: swap true with WithinBudget false gives true; swap null with WithinBudget true
        /// gives false.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Shown when either answer is an explicit no; both null hides future costs.
            var isRelevant = (IsStraightBalanceSwap == false) || (WithinBudget == false);
            return new[] { CreateResult(nameof(FutureCosts), isRelevant) };
        }
    }

    /// <summary>
    /// Shows the list of court judgements when HasJudgements is true; HasValue &amp;&amp; Value is
    /// the same test as == true.
    /// </summary>
    public class JudgementsRelevanceRule : RelevanceRule<CourtJudgements>
    {
        public bool? HasJudgements;

        protected override void AddInputs()
        {
            AddInput(nameof(HasJudgements), a => a.HasJudgements);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(CourtJudgements.Judgements), a => a.Judgements);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Judgement entries show only for an explicit yes.
            return new[] { CreateResult(nameof(CourtJudgements.Judgements), HasJudgements.HasValue && HasJudgements.Value) };
        }
    }

    /// <summary>
    /// Same pattern as JudgementsRelevanceRule: the bankruptcies list shows only when HasBankruptcy
    /// is true, and null or false hides it.
    /// </summary>
    public class BankruptciesRelevanceRule : RelevanceRule<PastBankruptcies>
    {
        public bool? HasBankruptcy;

        protected override void AddInputs()
        {
            AddInput(nameof(HasBankruptcy), a => a.HasBankruptcy);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(PastBankruptcies.Bankruptcies), a => a.Bankruptcies);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            return new[] { CreateResult(nameof(PastBankruptcies.Bankruptcies), HasBankruptcy.HasValue && HasBankruptcy.Value) };
        }
    }
}
