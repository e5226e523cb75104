/*
 * Builds the list of rule instances to run for a data model, with one overload per model type. The
 * new-loan overload picks a fixed list by the form type in the model's metadata, while the
 * product-transfer overload returns the same list every time, wiring several rules once to the
 * current mortgage and once to the new one. Each call constructs fresh rule objects bound to the
 * model passed in, so a returned list belongs to that one model instance.
 */
namespace DorraBex.DataModel.BusinessRules.Factories;

using System.Collections.Generic;
using Enums;
using Framework.Services;
using ProductTransfer;
using Utilities;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities.ServiceLocation;

/// <summary>
/// Exposes methods to build and retrieve a set of business rules for a given base model type.
/// </summary>
public class BusinessRulesFactory
{
    #region NewLoanDataModel

    /// <summary>
    /// Gets the custom business rules.
    /// </summary>
    /// <param name="newLoanDataModel">The Application Data Model.</param>
    public static List<IBusinessRule> GetRules(
        NewLoanDataModel newLoanDataModel)
    {
        // Stays empty when the form type matches none of the three cases, since the switch has no
        // default.
        List<IBusinessRule> newLoanRules = new List<IBusinessRule>();

        // The cases hold separate lists rather than building on each other, so a rule wanted on
        // several forms must be added to each case.
        switch (newLoanDataModel.Metadata.FormType.Value)
        {
            // The Dip list is the only one with UpdateIsPrimaryResidenceBusinessRule, which reads
            // the IsSharedOwnership and IsCustomBuild flags and sits after the rules named for
            // those flags.
            case FormType.Dip:
                // CalculateIsPortfolioLandlordBusinessRule appears in every list of both overloads
                // and is constructed from FinancialHistory rather than from the whole model.
                newLoanRules.AddRange(
                    new List<IBusinessRule>
                    {
                        new IsCustomBuildActiveBusinessRule(newLoanDataModel),
                        new IsSharedOwnershipActiveBusinessRule(newLoanDataModel),
                        new NewLoansCombinedIncomeBusinessRule(newLoanDataModel),
                        new CalculatePurchasePricePortionBusinessRule(newLoanDataModel),
                        new UpdateIsPrimaryResidenceBusinessRule(newLoanDataModel),

                        // Deposit Rules
                        new CalculateDepositTotalsBusinessRule(newLoanDataModel),

                        // Staged Payment Rules
                        new CalculateStagedPaymentTotalBusinessRule(newLoanDataModel),

                        new CalculatePurchaseEquityBusinessRule(newLoanDataModel),
                        new CalculatePurchaseCostBusinessRule(newLoanDataModel),

                        new CalculateIsPortingBusinessRule(newLoanDataModel),
                        new NewLoansLoanToValueBusinessRule(newLoanDataModel),

                        new CalculateDepositAmountDecimalPlaces(newLoanDataModel),

                        new CalculateNewLoanSecuredLoanAmountBusinessRule(newLoanDataModel),
                        new CalculateNewLoanInterestOnlyLoanAmountBusinessRule(newLoanDataModel),
                        new CalculateNewLoanOverallRepaymentMethodBusinessRule(newLoanDataModel),

                        new CalculateIsPortfolioLandlordBusinessRule(newLoanDataModel.FinancialHistory)
                    });
                break;

            // Same rules as the Dip list without UpdateIsPrimaryResidenceBusinessRule, plus
            // ApplicantJointCountBusinessRule and CalculateResidenceOptionalMovedInDate.
            case FormType.Faf:

                newLoanRules.AddRange(
                    new List<IBusinessRule>
                    {
                        //  Cross form rules
                        new IsCustomBuildActiveBusinessRule(newLoanDataModel),
                        new IsSharedOwnershipActiveBusinessRule(newLoanDataModel),
                        new NewLoansCombinedIncomeBusinessRule(newLoanDataModel),

                        //  FAF Specific Rules
                        new ApplicantJointCountBusinessRule(newLoanDataModel),
                        new CalculatePurchasePricePortionBusinessRule(newLoanDataModel),

                        // Deposit Rules
                        new CalculateDepositTotalsBusinessRule(newLoanDataModel),

                        // Staged Payment Rules
                        new CalculateStagedPaymentTotalBusinessRule(newLoanDataModel),

                        new CalculatePurchaseEquityBusinessRule(newLoanDataModel),
                        new CalculatePurchaseCostBusinessRule(newLoanDataModel),

                        new CalculateIsPortingBusinessRule(newLoanDataModel),
                        new NewLoansLoanToValueBusinessRule(newLoanDataModel),

                        new CalculateDepositAmountDecimalPlaces(newLoanDataModel),
                        new CalculateResidenceOptionalMovedInDate(newLoanDataModel),

                        new CalculateNewLoanSecuredLoanAmountBusinessRule(newLoanDataModel),
                        new CalculateNewLoanInterestOnlyLoanAmountBusinessRule(newLoanDataModel),
                        new CalculateNewLoanOverallRepaymentMethodBusinessRule(newLoanDataModel),
                        new CalculateIsPortfolioLandlordBusinessRule(newLoanDataModel.FinancialHistory)
                    });

                break;

            // A nine-rule subset that leaves out the combined income, deposit totals, purchase
            // cost, porting, deposit decimal places and interest-only rules.
            case FormType.Kfi:

                newLoanRules.AddRange(
                    new List<IBusinessRule>
                    {
                        // Cross form rules
                        new IsCustomBuildActiveBusinessRule(newLoanDataModel),
                        new IsSharedOwnershipActiveBusinessRule(newLoanDataModel),
                        new CalculatePurchasePricePortionBusinessRule(newLoanDataModel),
                        new CalculateStagedPaymentTotalBusinessRule(newLoanDataModel),
                        new CalculatePurchaseEquityBusinessRule(newLoanDataModel),
                        new NewLoansLoanToValueBusinessRule(newLoanDataModel),

                        new CalculateNewLoanSecuredLoanAmountBusinessRule(newLoanDataModel),
                        new CalculateNewLoanOverallRepaymentMethodBusinessRule(newLoanDataModel),
                        new CalculateIsPortfolioLandlordBusinessRule(newLoanDataModel.FinancialHistory)
                    });

                break;
        }

        return newLoanRules;
    }

    #endregion

    #region ProductTransferDataModel

    /// <summary>
    /// Takes no form type into account; every call returns a new list of the same rules for the
    /// given model.
    /// </summary>
    public static IEnumerable<IBusinessRule> GetRules(ProductTransferDataModel dataModel)
    {
        // Resolved on every call and handed only to CalculateTermFutureDatedBusinessRule, which
        // reads the current date from it when working out future-dated terms.
        var dateTimeService = ServiceLocator.Instance.Resolve<IDateTimeService>();

        // Rules working on one mortgage are added twice, once per mortgage, because each instance
        // is bound to the mortgage it was built with. AggregateFutureDatedTermBusinessRule takes
        // the maximum of the TermFutureDated values that CalculateTermFutureDatedBusinessRule
        // writes on the new mortgage, and StraightBalanceSwapBusinessRule reads IsTermChanging and
        // IsRepaymentMethodChanging, the flags the two rules listed after it are named for.
        return new List<IBusinessRule>
        {
            new CombinedIncomeBusinessRule(dataModel),

            new StraightBalanceSwapBusinessRule(dataModel),

            new CalculateIsTermChangingBusinessRule(dataModel),

            new CalculateIsRepaymentMethodChangingBusinessRule(dataModel),

            new LoanToValueBusinessRule(dataModel),

            //CalculateFutureDatedTermBusinessRules
            new AggregateFutureDatedTermBusinessRule(dataModel.NewMortgage),
            new CalculateTermFutureDatedBusinessRule(dataModel, dateTimeService),


            new CalculateTotalAdditionalBorrowingPurposeAmounts(dataModel.NewMortgage.AdditionalBorrowing),

            new EnforceSingleEmploymentLimitWhereNotWithinBudget(dataModel),

            new CalculateSecuredLoanAmountBusinessRule(dataModel.CurrentMortgage),
            new CalculateSecuredLoanAmountBusinessRule(dataModel.NewMortgage),

            new CalculateInterestOnlyLoanAmountBusinessRule(dataModel.CurrentMortgage),
            new CalculateInterestOnlyLoanAmountBusinessRule(dataModel.NewMortgage),

            new CalculateActualStartDateBusinessRule(dataModel.CurrentMortgage),
            new CalculateActualStartDateBusinessRule(dataModel.NewMortgage),

            new CalculateTermBusinessRule(dataModel.CurrentMortgage),
            new CalculateTermBusinessRule(dataModel.NewMortgage),

            new CalculateTermExAdditionalBorrowingBusinessRule(dataModel.CurrentMortgage),
            new CalculateTermExAdditionalBorrowingBusinessRule(dataModel.NewMortgage),

            new CalculateLastTransferredDateBusinessRule(dataModel.CurrentMortgage),
            new CalculateLastTransferredDateBusinessRule(dataModel.NewMortgage),

            new CalculateOverallRepaymentMethodBusinessRule(dataModel.CurrentMortgage),
            new CalculateOverallRepaymentMethodBusinessRule(dataModel.NewMortgage),

            new CalculateIsPortfolioLandlordBusinessRule(dataModel.FinancialHistory),


            new CalculateIsLendingIntoRetirementBusinessRule(dataModel)
        };
    }

    #endregion
}
