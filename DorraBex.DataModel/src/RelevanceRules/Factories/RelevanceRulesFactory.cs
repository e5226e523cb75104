/*
 * Assembles the relevance rules for a loan application model, returning a new list on every call.
 * The overload for NewLoanDataModel switches on the model's form type and hands off to one of
 * three private builders (Kfi, Dip, Faf); the overload for ProductTransferDataModel builds its
 * list directly. Every builder starts from the rules that AttributedRelevanceRuleFactory creates
 * for the model, then appends hand-picked rule instances. Some constructors are given values read
 * from the model's metadata at build time, some are given the whole model, and the
 * shared-ownership and custom-build rules share the single ProductManager.Instance. The class
 * keeps no state of its own, so calls do not depend on each other or on their order.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.DataModel.RelevanceRules.ProductTransfer;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Products;

namespace DorraBex.DataModel.RelevanceRules.Factories
{
    /// <summary>
    /// Holds only static members and no fields, so it is used through the class name and never
    /// needs an instance.
    /// </summary>
    public class RelevanceRulesFactory
    {
        /// <summary>
        /// Chooses a builder from model.Metadata.FormType: for example, a Kfi form gets the
        /// attribute-derived rules plus the eight hand-added Kfi rules, while a Dip form gets the
        /// much longer Dip list. Overload resolution on the argument's static type picks this
        /// method for NewLoanDataModel and the one below for ProductTransferDataModel.
        /// </summary>
        public static List<IRelevanceRule> GetRules(NewLoanDataModel model)
        {
            switch (model.Metadata.FormType)
            {
                case Enums.FormType.Kfi:
                    return GetKfiRelevanceRules(model);

                case Enums.FormType.Dip:
                    return GetDipRelevanceRules(model);

                case Enums.FormType.Faf:
                    return GetFafRelevanceRules(model);

                // Any form type other than Kfi, Dip or Faf, including an unset one, gets a new
                // empty list rather than null, so callers can iterate or add to it without a null
                // check; no attribute-derived rules are included in this case.
                default:
                    return new List<IRelevanceRule>();
            }
        }

        /// <summary>
        /// Builds the Faf list. Metadata.IllustrationType must hold a value when this runs, because
        /// several constructors below read it through .Value; FormType is read through .Value as
        /// well. The list overlaps heavily with the Dip list, so a rule meant for both forms has to
        /// be added in both methods.
        /// </summary>
        private static List<IRelevanceRule> GetFafRelevanceRules(NewLoanDataModel model)
        {
            // ToList turns the created rules into a List that the Add calls below can extend, and
            // those rules come first in the result. The same model object is passed for both
            // arguments.
            var relevanceRules = AttributedRelevanceRuleFactory.CreateRulesFromAttributes(model, model).ToList();

            relevanceRules.Add(new LoanRelevance());
            relevanceRules.Add(new LoanWhoseRelevance());
            relevanceRules.Add(new ArrearsRelevanceRule());
            relevanceRules.Add(new ArrearsWhoseRelevance());
            relevanceRules.Add(new CourtJudgementsWhoseRelevance());
            relevanceRules.Add(new JudgementsRelevanceRule());
            // Unlike most constructors here, this one takes IllustrationType and FormType as they
            // are, without unwrapping them through .Value.
            relevanceRules.Add(new MortgageRequiredFieldRelevanceRule(model.Metadata.IllustrationType, model.Metadata.FormType));
            relevanceRules.Add(new PartAndPartRelevanceRule(model.Metadata.FormType));
            relevanceRules.Add(new PropertyDetailRelevanceRule());
            relevanceRules.Add(new PropertyDetailsIrrelevantForCustomBuildRelevanceRule());
            relevanceRules.Add(new AddressIsUkAddressRelevanceRule());
            relevanceRules.Add(new AddressCountryRelevanceRule());
            // Appears in the Faf list only; the Dip list leaves it out.
            relevanceRules.Add(new ResidenceIsCurrentAddressFieldsRelevanceRule());
            relevanceRules.Add(new ResidenceIsSharedWithApplicant2Relevance());
            relevanceRules.Add(new ResidenceNatureOfOccupancyApplicant2RelevanceRule());
            relevanceRules.Add(new ResidenceResidentialStatusRelevanceRule());
            relevanceRules.Add(new ResidenceOptionalResidentialStatusRelevanceRule());
            // Receives the unwrapped illustration type, so the value is fixed when the list is
            // built and later changes to the metadata do not reach this rule instance.
            relevanceRules.Add(new ResidenceTenureRelevanceRule(model.Metadata.IllustrationType.Value));
            relevanceRules.Add(new HaveExistingMortgageRelevanceRule());
            relevanceRules.Add(new ExistingMortgageMonthlyRentRelevanceRule());
            relevanceRules.Add(new ExistingMortgageAnnualChargesRelevanceRule());
            // The optional annual-charges rule is Faf-only; the Dip list keeps just the
            // non-optional one above.
            relevanceRules.Add(new ExistingMortgageAnnualChargesOptionalRelevanceRule());
            relevanceRules.Add(new ExistingMortgageBuyToLetOnlyRelevanceRule(
                model.Metadata.IllustrationType.Value));
            relevanceRules.Add(new ResidenceExistingMortgageRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgageJointRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgagePortingRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgageWhoseRelevance());
            relevanceRules.Add(new ResidenceExistingMortgageAccountNumbersRelevanceRule());
            relevanceRules.Add(
                new ResidenceExistingMortgageKeepAsSecondResidenceRelevanceRule(model.Metadata.FormType));
            relevanceRules.Add(new ResidenceExistingMortgageOtherLenderRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgageLettingRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgageWillRepayRelevanceRules(
                model.Metadata.IllustrationType.Value,
                model.Metadata.FormType.Value));
            relevanceRules.Add(new ExpenditureResidentialOnlyRelevanceRule(
                model.Metadata.IllustrationType.Value));
            // Receives the whole Metadata object rather than one unwrapped value.
            relevanceRules.Add(new LastSixMonthPurchaseRelevanceRule(model.Metadata));
            // ProductManager.Instance is one shared object, so this rule and the custom-build rule
            // below both hold the same instance, across lists and across calls.
            relevanceRules.Add(new IsSharedOwnershipRelevanceRule(ProductManager.Instance));
            relevanceRules.Add(new SharedOwnershipFieldsRelevanceRule());
            relevanceRules.Add(new IsCustomBuildRelevanceRule(ProductManager.Instance));
            relevanceRules.Add(new CustomBuildFieldsRelevanceRule());
            relevanceRules.Add(new RepaymentVehicleFieldRelevance());
            relevanceRules.Add(new RepaymentVehiclesRelevance());
            relevanceRules.Add(new SourceOfFundingDetailRelevanceRule());
            relevanceRules.Add(new PropertyLocationRelevanceRule());
            relevanceRules.Add(new PropertyTenureChargesRelevanceRule());
            relevanceRules.Add(new LeasholdRemainingTermRelevanceRule());
            // The builder-information and receive-discounts rules that follow appear in the Faf
            // list only.
            relevanceRules.Add(new BuilderInformationFieldsRelevanceRule());
            relevanceRules.Add(new ReceiveDiscountsRelevanceRule());
            relevanceRules.Add(new ReceiveDiscountsFieldsRelevanceRule());
            // These two rules are constructed with the model itself; elsewhere in this file a
            // ProductTransfer-qualified RepaymentVehicleWhoseRelevance takes no arguments.
            relevanceRules.Add(new ApplicantIsGuarantorRelevance(model));
            relevanceRules.Add(new RepaymentVehicleWhoseRelevance(model));
            relevanceRules.Add(new OtherPropertyBuyToLetOnlyRelevanceRule(
                model.Metadata.IllustrationType.Value));
            relevanceRules.Add(new OtherPropertiesWhoseRelevanceRule());
            relevanceRules.Add(new OtherPropertiesRelevanceRule());
            relevanceRules.Add(new OtherPropertyMortgageRelevanceRule());
            relevanceRules.Add(new OtherPropertyIsBuyToLetRelevanceRule());
            relevanceRules.Add(new OtherPropertyAlwaysIrrelevantRelevanceRule());
            relevanceRules.Add(new OtherPropertyLeaseholdChargesRelevanceRule());
            relevanceRules.Add(new OtherPropertyRepaymentMethodRelevanceRule());
            relevanceRules.Add(new OtherPropertyTenureRelevanceRule());
            relevanceRules.Add(new OtherPropertyPortfolioLandlordFieldRelevanceRule());
            relevanceRules.Add(new OtherPropertyFirstLetDateFieldRelevanceRule());
            relevanceRules.Add(new EmploymentFieldsRelevanceRule());
            relevanceRules.Add(new EmploymentEmployerAddressRelevanceRule());
            relevanceRules.Add(new SelfEmploymentRelevanceRule());
            relevanceRules.Add(new IncomeFieldsRelevanceRule());
            // The employment contract, limited-company and accountant rules are in the Faf and
            // product-transfer lists but not in the Dip list.
            relevanceRules.Add(new EmploymentContractRelevanceRules());
            relevanceRules.Add(new EmploymentLimitedCompanyRelevanceRule());
            relevanceRules.Add(new SelfEmploymentAccountantRelevanceRule());
            relevanceRules.Add(new PreviousEmploymentDetailsRelevanceRule());
            relevanceRules.Add(new OccupationTypeDetailsRelevanceRule());
            relevanceRules.Add(new DepositsRelevanceRule());
            // The ProductTransfer qualifier makes the name bind through namespace lookup from the
            // enclosing namespaces instead of through the imports; dropping it may bind a
            // different class or make the name ambiguous.
            relevanceRules.Add(new ProductTransfer.OccupiersRelevanceRule());
            // The occupier rules and PostCodeRelevanceRule below are Faf-only among the new-loan
            // lists; this one also needs IllustrationType to have a value.
            relevanceRules.Add(new OccupiersWhoseNewLoanRelevanceRule(
                model.Metadata.IllustrationType.Value));
            relevanceRules.Add(new HasMortgagedBtlsRelevanceRule());
            relevanceRules.Add(new HowManyBtlsRelevanceRule());
            relevanceRules.Add(new PostCodeRelevanceRule());
            relevanceRules.Add(new MainSourceOfIncomeDetailsRelevanceRule());
            relevanceRules.Add(new IsPortfolioLandlordRelevanceRule());

            // Returns a newly built list that the caller owns; nothing is cached between calls.
            return relevanceRules;
        }

        /// <summary>
        /// Builds the Dip list. Compared with Faf it adds the complete-property-details-now,
        /// either-applicant-guarantor, upfront-primary-residence, National Insurance number and
        /// no-communications rules, and drops the Faf-only residence, annual-charges-optional,
        /// builder, discount, contract, limited-company, accountant, occupier and postcode rules.
        /// It has the same precondition that IllustrationType and FormType hold values.
        /// </summary>
        private static List<IRelevanceRule> GetDipRelevanceRules(NewLoanDataModel model)
        {
            // The rules created from attributes come first; ToList makes the list extendable.
            var relevanceRules = AttributedRelevanceRuleFactory.CreateRulesFromAttributes(model, model).ToList();

            relevanceRules.Add(new LoanRelevance());
            relevanceRules.Add(new LoanWhoseRelevance());
            relevanceRules.Add(new ArrearsRelevanceRule());
            relevanceRules.Add(new ArrearsWhoseRelevance());
            relevanceRules.Add(new CourtJudgementsWhoseRelevance());
            relevanceRules.Add(new JudgementsRelevanceRule());
            relevanceRules.Add(new MortgageRequiredFieldRelevanceRule(model.Metadata.IllustrationType, model.Metadata.FormType));
            relevanceRules.Add(new PartAndPartRelevanceRule(model.Metadata.FormType));
            relevanceRules.Add(new PropertyDetailRelevanceRule());
            relevanceRules.Add(new PropertyDetailsIrrelevantForCustomBuildRelevanceRule());
            relevanceRules.Add(new AddressIsUkAddressRelevanceRule());
            relevanceRules.Add(new AddressCountryRelevanceRule());
            relevanceRules.Add(new ResidenceIsSharedWithApplicant2Relevance());
            relevanceRules.Add(new ResidenceNatureOfOccupancyApplicant2RelevanceRule());
            relevanceRules.Add(new ResidenceResidentialStatusRelevanceRule());
            relevanceRules.Add(new ResidenceOptionalResidentialStatusRelevanceRule());
            // Like the other .Value reads in this method, this one requires IllustrationType to be
            // set when the list is built.
            relevanceRules.Add(new ResidenceTenureRelevanceRule(model.Metadata.IllustrationType.Value));
            relevanceRules.Add(new HaveExistingMortgageRelevanceRule());
            relevanceRules.Add(new ExistingMortgageMonthlyRentRelevanceRule());
            relevanceRules.Add(new ExistingMortgageAnnualChargesRelevanceRule());
            relevanceRules.Add(new ExistingMortgageBuyToLetOnlyRelevanceRule(
                model.Metadata.IllustrationType.Value));
            relevanceRules.Add(new ResidenceExistingMortgageRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgageJointRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgagePortingRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgageWhoseRelevance());
            relevanceRules.Add(new ResidenceExistingMortgageAccountNumbersRelevanceRule());
            relevanceRules.Add(
                new ResidenceExistingMortgageKeepAsSecondResidenceRelevanceRule(model.Metadata.FormType));
            relevanceRules.Add(new ResidenceExistingMortgageOtherLenderRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgageLettingRelevanceRule());
            relevanceRules.Add(new ResidenceExistingMortgageWillRepayRelevanceRules(
                model.Metadata.IllustrationType.Value,
                model.Metadata.FormType.Value));
            relevanceRules.Add(new ExpenditureResidentialOnlyRelevanceRule(
                model.Metadata.IllustrationType.Value));
            // Dip-only rule; neither the Faf nor the product-transfer list adds it.
            relevanceRules.Add(new CompletePropertyDetailsNowRelevanceRule());
            relevanceRules.Add(new LastSixMonthPurchaseRelevanceRule(model.Metadata));
            relevanceRules.Add(new IsSharedOwnershipRelevanceRule(ProductManager.Instance));
            relevanceRules.Add(new SharedOwnershipFieldsRelevanceRule());
            relevanceRules.Add(new IsCustomBuildRelevanceRule(ProductManager.Instance));
            relevanceRules.Add(new CustomBuildFieldsRelevanceRule());
            // These two guarantor and residence rules are in the Dip list only.
            relevanceRules.Add(new IsEitherApplicantGuarantorRelevanceRule());
            relevanceRules.Add(new IsUpfrontPrimaryResidenceRelevanceRule());
            relevanceRules.Add(new RepaymentVehicleFieldRelevance());
            relevanceRules.Add(new RepaymentVehiclesRelevance());
            relevanceRules.Add(new SourceOfFundingDetailRelevanceRule());
            relevanceRules.Add(new PropertyLocationRelevanceRule());
            relevanceRules.Add(new PropertyTenureChargesRelevanceRule());
            relevanceRules.Add(new LeasholdRemainingTermRelevanceRule());
            relevanceRules.Add(new ApplicantIsGuarantorRelevance(model));
            relevanceRules.Add(new RepaymentVehicleWhoseRelevance(model));
            relevanceRules.Add(new OtherPropertyBuyToLetOnlyRelevanceRule(
                model.Metadata.IllustrationType.Value));
            relevanceRules.Add(new OtherPropertiesWhoseRelevanceRule());
            relevanceRules.Add(new OtherPropertiesRelevanceRule());
            relevanceRules.Add(new OtherPropertyMortgageRelevanceRule());
            relevanceRules.Add(new OtherPropertyIsBuyToLetRelevanceRule());
            relevanceRules.Add(new OtherPropertyAlwaysIrrelevantRelevanceRule());
            relevanceRules.Add(new OtherPropertyLeaseholdChargesRelevanceRule());
            relevanceRules.Add(new OtherPropertyRepaymentMethodRelevanceRule());
            relevanceRules.Add(new OtherPropertyTenureRelevanceRule());
            relevanceRules.Add(new OtherPropertyPortfolioLandlordFieldRelevanceRule());
            relevanceRules.Add(new OtherPropertyFirstLetDateFieldRelevanceRule());
            relevanceRules.Add(new EmploymentFieldsRelevanceRule());
            // The National Insurance number rule is added only for Dip forms.
            relevanceRules.Add(new EmploymentNationalInsuranceNumberRelevance());
            relevanceRules.Add(new EmploymentEmployerAddressRelevanceRule());
            relevanceRules.Add(new SelfEmploymentRelevanceRule());
            relevanceRules.Add(new IncomeFieldsRelevanceRule());
            relevanceRules.Add(new PreviousEmploymentDetailsRelevanceRule());
            relevanceRules.Add(new OccupationTypeDetailsRelevanceRule());
            relevanceRules.Add(new DepositsRelevanceRule());
            relevanceRules.Add(new HasMortgagedBtlsRelevanceRule());
            relevanceRules.Add(new HowManyBtlsRelevanceRule());
            relevanceRules.Add(new MainSourceOfIncomeDetailsRelevanceRule());
            // Constructed with the model and present only in the Dip list.
            relevanceRules.Add(new NoCommunicationsRelevanceRule(model));
            relevanceRules.Add(new IsPortfolioLandlordRelevanceRule());

            return relevanceRules;
        }

        /// <summary>
        /// Builds the Kfi list, the shortest of the three new-loan lists: the attribute-derived
        /// rules plus eight hand-added ones. It reads no metadata values, so unlike Faf and Dip it
        /// puts no requirement on IllustrationType or FormType holding a value. The
        /// shared-ownership, custom-build, mortgaged-BTL count and portfolio-landlord rules here
        /// appear in all three new-loan lists.
        /// </summary>
        private static List<IRelevanceRule> GetKfiRelevanceRules(NewLoanDataModel model)
        {
            var relevanceRules = AttributedRelevanceRuleFactory.CreateRulesFromAttributes(model, model).ToList();

            relevanceRules.Add(new IsSharedOwnershipRelevanceRule(ProductManager.Instance));
            relevanceRules.Add(new SharedOwnershipFieldsRelevanceRule());
            relevanceRules.Add(new IsCustomBuildRelevanceRule(ProductManager.Instance));
            relevanceRules.Add(new CustomBuildFieldsRelevanceRule());
            // The staged-payment collection rule is added in the Kfi list only.
            relevanceRules.Add(new KfiStagedPaymentCollectionProxyRelevanceRule());
            relevanceRules.Add(new HasMortgagedBtlsRelevanceRule());
            relevanceRules.Add(new HowManyBtlsRelevanceRule());
            relevanceRules.Add(new IsPortfolioLandlordRelevanceRule());
            return relevanceRules;
        }

        /// <summary>
        /// Builds the product-transfer list with no form-type switch, so every product-transfer
        /// model gets the same set of rule types. The attribute-derived rules come first, followed
        /// by the hand-added ones in the order written. Metadata is read only for the FormType
        /// given to PartAndPartRelevanceRule, and that value is passed without .Value. Several
        /// rules here are ProductTransfer-qualified counterparts of names used unqualified in the
        /// new-loan lists.
        /// </summary>
        public static List<IRelevanceRule> GetRules(ProductTransferDataModel model)
        {
            var relevanceRules = AttributedRelevanceRuleFactory.CreateRulesFromAttributes(model, model).ToList();

            relevanceRules.Add(new PreviousNameRelevanceRule());
            relevanceRules.Add(new ResidenceResidentialStatusRelevanceRule());
            relevanceRules.Add(new RepaymentVehicleFieldRelevance());
            relevanceRules.Add(new RepaymentVehiclesProductTransferRelevance());
            // The ProductTransfer-qualified class takes no constructor argument, unlike the
            // unqualified RepaymentVehicleWhoseRelevance that the new-loan lists construct with
            // the model.
            relevanceRules.Add(new ProductTransfer.RepaymentVehicleWhoseRelevance());
            relevanceRules.Add(new SourceOfFundingDetailRelevanceRule());
            relevanceRules.Add(new PaymentOverrideCodeRelevance());
            relevanceRules.Add(new CurrentMortgageReasonNonAdvisedRelevance());
            relevanceRules.Add(new ValuationNotesRelevanceRule());
            relevanceRules.Add(new BtlDetailsRelevanceRule());
            relevanceRules.Add(new BtlDetailEstimatedLetDateRelevance());
            relevanceRules.Add(new AlternateProductRelevanceRule());
            relevanceRules.Add(new FinancialHistoryRelevanceRule());
            relevanceRules.Add(new LoanRelevance());
            // Uses the ProductTransfer-qualified LoanWhoseRelevance, while LoanRelevance just
            // above is shared with the new-loan lists.
            relevanceRules.Add(new ProductTransfer.LoanWhoseRelevance());
            relevanceRules.Add(new JudgementsRelevanceRule());
            relevanceRules.Add(new ArrearsRelevanceRule());
            relevanceRules.Add(new BankruptciesRelevanceRule());
            relevanceRules.Add(new WithinBudgetRelevanceRule());
            relevanceRules.Add(new ExpenditureFieldsRelevanceRule());
            relevanceRules.Add(new FutureCostsRelevanceRule());
            relevanceRules.Add(new FutureCostsFieldsRelevanceRule());
            relevanceRules.Add(new WithinBudgetNotesRelevanceRule());
            relevanceRules.Add(new EmploymentFieldsRelevanceRule());
            relevanceRules.Add(new EmploymentEmployerAddressRelevanceRule());
            relevanceRules.Add(new SelfEmploymentRelevanceRule());
            relevanceRules.Add(new OccupationTypeDetailsRelevanceRule());
            relevanceRules.Add(new AddressIsUkAddressRelevanceRule());
            relevanceRules.Add(new AddressCountryRelevanceRule());
            // Several rules from here on are constructed with the product-transfer model itself
            // rather than with values taken from its metadata.
            relevanceRules.Add(new EmploymentFieldsFinancialStatusRelevanceRule(model));
            relevanceRules.Add(new AdditionalBorrowingRelevanceRule());
            relevanceRules.Add(new FinancialStatusRelevanceRule());
            // FormType is passed as it is, without .Value, so this constructor gets whatever the
            // metadata holds, including an unset value.
            relevanceRules.Add(new PartAndPartRelevanceRule(model.Metadata.FormType));
            relevanceRules.Add(new FeesRelevanceRule());
            relevanceRules.Add(new PropertyValueRelevanceRule());
            relevanceRules.Add(new CurrentMortgageRequiresChangeHelpToBuyRelevanceRule());
            relevanceRules.Add(new RequiresAdditionalBorrowingMaxAgeAtTermRelevanceRule());
            relevanceRules.Add(new RequiresAdditionalBorrowingLtvRelevanceRule());
            relevanceRules.Add(new RequiresAdditionalBorrowingBandRelevanceRule());
            relevanceRules.Add(new RequiresAdditionalBorrowingHelpToBuyRelevanceRule());
            relevanceRules.Add(new RequiresAdditionalBorrowingTermRelevanceRule());
            // Both fee rules take the model, while FeesRelevanceRule above is created without
            // arguments.
            relevanceRules.Add(new FeesErcRelevanceRule(model));
            relevanceRules.Add(new FeesInterestOnlyConversionFeeRelevanceRule(model));
            relevanceRules.Add(new ApplicantRetirementAgeRelevanceRule());
            // This is fully qualified to pick the ExistingMortgageRelevanceRule in
            // DorraBex.DataModel.ProductTransfer rather than the one in the
            // RelevanceRules.ProductTransfer namespace, which is also imported.
            relevanceRules.Add(new DataModel.ProductTransfer.ExistingMortgageRelevanceRule());
            relevanceRules.Add(new RetirementRelevanceRule());
            // Product-transfer counterpart of the income rule used in the new-loan lists,
            // constructed with the model.
            relevanceRules.Add(new ProductTransferIncomeFieldsRelevanceRule(model));
            relevanceRules.Add(new EmploymentContractRelevanceRules());
            relevanceRules.Add(new EmploymentLimitedCompanyRelevanceRule());
            relevanceRules.Add(new EmploymentsRelevanceRule(model));
            relevanceRules.Add(new EmploymentFieldsNonSbsRelevanceRule(model));
            // Takes the model, like the retirement-age rule earlier that is created without
            // arguments.
            relevanceRules.Add(new ApplicantRetirementPaybackRelevanceRule(model));
            relevanceRules.Add(new OtherPropertiesRelevanceRule());
            // Only the whose-rule in this group is ProductTransfer-qualified; the other
            // other-property rules are the same classes the new-loan lists use.
            relevanceRules.Add(new ProductTransfer.OtherPropertiesWhoseRelevanceRule());
            relevanceRules.Add(new OtherPropertyMortgageRelevanceRule());
            relevanceRules.Add(new OtherPropertyIsBuyToLetRelevanceRule());
            relevanceRules.Add(new OtherPropertyAlwaysIrrelevantRelevanceRule());
            relevanceRules.Add(new OtherPropertyLeaseholdChargesRelevanceRule());
            relevanceRules.Add(new OtherPropertyRepaymentMethodRelevanceRule());
            relevanceRules.Add(new OtherPropertyTenureRelevanceRule());
            relevanceRules.Add(new OtherPropertyPortfolioLandlordFieldRelevanceRule());
            relevanceRules.Add(new OtherPropertyFirstLetDateFieldRelevanceRule());
            // Three occupier rules are added here, where the Faf list adds the qualified one
            // together with a new-loan whose-rule that depends on the illustration type.
            relevanceRules.Add(new ProductTransfer.OccupiersRelevanceRule());
            relevanceRules.Add(new OccupiersProductTransferRelevanceRule());
            relevanceRules.Add(new OccupiersWhoseProductTransferRelevanceRule());
            // Product-transfer counterpart of HowManyBtlsRelevanceRule; this list does not add
            // HasMortgagedBtlsRelevanceRule.
            relevanceRules.Add(new HowManyBtlsProductTransferRelevanceRule());
            relevanceRules.Add(new TaxDetailsFieldsProductTransferRelevanceRule());
            relevanceRules.Add(new MainSourceOfIncomeDetailsRelevanceRule());
            relevanceRules.Add(new CountriesFieldsProductTransferRelevanceRule());
            relevanceRules.Add(new PostCodeRelevanceRule());
            relevanceRules.Add(new ProductTransferExistingMortgageMonthlyRentRelevanceRule());
            // Uses the ProductTransfer-qualified portfolio-landlord rule, while all three new-loan
            // lists use the unqualified one.
            relevanceRules.Add(new ProductTransfer.IsPortfolioLandlordRelevanceRule());

            // Like the new-loan builders, returns a list built on this call and owned by the
            // caller.
            return relevanceRules;
        }
    }
}
