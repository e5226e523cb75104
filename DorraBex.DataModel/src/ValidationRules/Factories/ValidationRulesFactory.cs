/*
 * Builds the list of validation rules to run for a loan form. One overload picks a fixed set by
 * the new-loan form type (Kfi, Dip or Faf). The other returns a single set for product transfers
 * and resolves a date-time service from the service locator for the one rule that needs it. Both
 * overloads create fresh rule instances on every call, so the public input fields of a rule are
 * never shared between two returned lists. Rules built with the data model or a form type get it
 * at construction; the rest get their values through their own declared inputs.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Services;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.DataModel.ValidationRules.ProductTransfer;

namespace DorraBex.DataModel.ValidationRules.Factories
{
    public class ValidationRulesFactory
    {
        /// <summary>
        /// Reads the form type through .Value and fills the list from one of three cases. A form
        /// type other than Kfi, Dip or Faf matches no case, so the method returns an empty list and
        /// no rule applies.
        /// </summary>
        public static List<IValidationRule> GetRules(NewLoanDataModel newLoanDataModel)
        {
            var rules = new List<IValidationRule>();

            switch (newLoanDataModel.Metadata.FormType.Value)
            {
                // Kfi gets the shortest set: custom build, shared ownership, staged payments,
                // buy-to-let count, age at end of term and portfolio landlord loan-to-value
                // checks. It has no applicant name, contact, employment or existing-account rules.
                case FormType.Kfi:
                    rules.AddRange(new List<IValidationRule>
                    {
                        new CustomBuildValuationValidationRule(),
                        new SharedOwnershipRepaymentMethodValidationRule(newLoanDataModel),
                        new CustomBuildRepaymentMethodValidationRule(newLoanDataModel),
                        new CustomBuildValuationValidationRule(),
                        new StagedPaymentsFirstTwoStagesMandatoryValidationRule(FormType.Dip),
                        new StagedPaymentsSequentialValidationRule(FormType.Dip),
                        new StagedPaymentsTotalValidationRule(),
                        new SharedOwnershipKfiPropertyLocationValidationRule(),
                        new HowManyBtlsValidationRule(),
                        new AgeAtEndTermValidationRule(),
                        new PortfolioLandlordLoanToValueValidationRule(newLoanDataModel),
                    });
                    break;
                // Dip adds applicant name, telephone and age checks for primary, guarantor and
                // other applicants. It also adds maiden name, employment commencement, primary
                // residence, guarantor and interest rate checks on top of the shared property and
                // staged payment rules.
                case FormType.Dip:
                    // The staged payment rules here receive the model's own form type. The shared
                    // ownership, custom build, interest-only income, primary residence, deposit
                    // and portfolio loan-to-value rules are given the data model directly.
                    // DorraBexAtLeastOneAccountNumberValidation appears in this list and in the
                    // Faf list, so both forms require an account or application number.
                    rules.AddRange(new List<IValidationRule>
                    {
                        new PersonContiguousMiddleNames(),
                        new PersonPreviousNamesValidationRule(),
                        new ApplicantConfirmNames(),
                        new ApplicantEitherTelephoneNumber(),
                        new PrimaryApplicantAgeValidationRule(),
                        new GuarantorApplicantAgeValidationRule(),
                        new ApplicantAgeValidationRule(),
                        new RepaymentVehicleMaturityDateRule(),
                        new DorraBexAtLeastOneAccountNumberValidation(),
                        new SharedOwnershipRepaymentMethodValidationRule(newLoanDataModel),
                        new SharedOwnershipTenureValidationRule(),
                        new LeaseBasedOnHcaModelValidationRule(FormType.Dip),
                        new CustomBuildRepaymentMethodValidationRule(newLoanDataModel),
                        new CustomBuildValuationValidationRule(),
                        new StagedPaymentsFirstTwoStagesMandatoryValidationRule(newLoanDataModel.Metadata.FormType),
                        new StagedPaymentsSequentialValidationRule(newLoanDataModel.Metadata.FormType),
                        new StagedPaymentsBothValuesMandatoryValidationRule(newLoanDataModel.Metadata.FormType),
                        new StagedPaymentsTotalValidationRule(),
                        new StagedPaymentsDateSequential(),
                        new EmploymentCommencementDateRule(),
                        new SelfEmploymentYearEndDateRule(1),
                        new SelfEmploymentYearEndDateRule(2),
                        new GrossIncomeForInterestOnlyValidationRule(newLoanDataModel),
                        new IsUpfrontPrimaryResidenceValidationRule(),
                        new IsPrimaryResidenceValidationRule(newLoanDataModel), 
                        new IsEitherApplicantGuarantorValidationRule(),
                        new DepositAndSecuredLoanValidationRule(newLoanDataModel),
                        new StagedPaymentsFirstLandCostPercentageValidationRule(),
                        new SharedOwnershipPropertyLocationValidationRule(),
                        new HowManyBtlsValidationRule(),
                        new TaxIdValidationRule(),
                        new StateBenefitsMandatoryValidationRule(),
                        new MaidenNameMandatoryWhenMrsAndMarriedOrDivorcedValidationRule(),
                        new AgeAtEndTermValidationRule(),
                        new PortfolioLandlordLoanToValueValidationRule(newLoanDataModel),
                        new ProductInterestRateValidationRule()
                    });
                    break;
                // Faf leaves out the applicant age, maiden name, primary residence, guarantor and
                // employment commencement rules that Dip has. In their place it checks employer,
                // contract and accountant addresses, direct debit bank details, residence moved-in
                // and moved-out dates, and non-dependant non-resident occupants.
                case FormType.Faf:
                    // The employer email rule written as
                    // ProductTransfer.EmploymentEmployerEmailAddressValidationRule is the class
                    // from that namespace. It makes the employer email mandatory when employment
                    // began less than six months ago.
                    rules.AddRange(new List<IValidationRule>
                    {
                        new PersonPreviousNamesValidationRule(),
                        new ApplicantConfirmNames(),
                        new ApplicantEitherTelephoneNumber(),
                        new PersonContiguousMiddleNames(),
                        new RepaymentVehicleMaturityDateRule(),
                        new DorraBexAtLeastOneAccountNumberValidation(),
                        new SharedOwnershipTenureValidationRule(),
                        new SharedOwnershipRepaymentMethodValidationRule(newLoanDataModel),
                        new LeaseBasedOnHcaModelValidationRule(FormType.Faf),
                        new CustomBuildRepaymentMethodValidationRule(newLoanDataModel),
                        new CustomBuildValuationValidationRule(),
                        new StagedPaymentsFirstTwoStagesMandatoryValidationRule(newLoanDataModel.Metadata.FormType),
                        new StagedPaymentsSequentialValidationRule(newLoanDataModel.Metadata.FormType),
                        new StagedPaymentsBothValuesMandatoryValidationRule(newLoanDataModel.Metadata.FormType),
                        new StagedPaymentsTotalValidationRule(),
                        new StagedPaymentsDateSequential(),
                        new EmploymentAddressHouseNumberOrNameValidationRule(),
                        new EmploymentContractAddressHouseNumberOrNameValidationRule(),
                        new EmploymentAccountantHouseNumberOrNameValidationRule(),
                        new EmploymentAddressValidationRules(),
                        new EmploymentContractAddressValidationRules(),
                        new EmploymentAccountantAddressValidationRules(),
                        new ProductTransfer.EmploymentEmployerEmailAddressValidationRule(),
                        new SelfEmploymentYearEndDateRule(1),
                        new SelfEmploymentYearEndDateRule(2),
                        new GrossIncomeForInterestOnlyValidationRule(newLoanDataModel),
                        new DirectDebitConfirmBankDetailsRule(),
                        new DepositAndSecuredLoanValidationRule(newLoanDataModel),
                        new StagedPaymentsFirstLandCostPercentageValidationRule(),
                        new SharedOwnershipPropertyLocationValidationRule(),
                        new HowManyBtlsValidationRule(),
                        new TaxIdValidationRule(),
                        new StateBenefitsMandatoryValidationRule(),
                        new ResidenceMovedOutDateValidationRule(),
                        new ResidenceOptionalMovedInDateValidationRule(),
                        new AgeAtEndTermValidationRule(),
                        new DisallowNonDependantAndNonResidentValidationRule(),
                        new PortfolioLandlordLoanToValueValidationRule(newLoanDataModel),
                        new ProductInterestRateValidationRule()
                    });
                    break;
            }

            // A new list is built on each call, so a caller may add or remove rules without
            // affecting later calls.
            return rules;
        }

        /// <summary>
        /// Builds the product transfer rule set as one fixed sequence with no branching on form
        /// type. Names written as ProductTransfer.X explicitly select the classes in the
        /// ProductTransfer namespace.
        /// </summary>
        public static List<IValidationRule> GetRules(ProductTransferDataModel dataModel)
        {
            // Resolved once per call and passed only to the preferred review date rule, the single
            // rule here built with a service.
            var dateTimeService = ServiceLocator.Instance.Resolve<IDateTimeService>();

            var rules = new List<IValidationRule>();
            rules.Add(new PersonContiguousMiddleNames());
            rules.Add(new PersonPreviousNamesValidationRule());
            rules.Add(new RepaymentVehicleMaturityDateRule());
            rules.Add(new CurrentMortgagePreferredReviewDateRule(dateTimeService));
            // A generic mandatory rule on Mortgage whose selector names RepaymentMethod as the
            // value that must be supplied.
            rules.Add(new MandatoryValidationRule<Mortgage, RepaymentMethod?>(m => m.RepaymentMethod));
            rules.Add(new AlternateProductDateValidationRule());
            rules.Add(new EmploymentAddressHouseNumberOrNameValidationRule());
            rules.Add(new EmploymentContractAddressHouseNumberOrNameValidationRule());
            rules.Add(new EmploymentAddressValidationRules());
            rules.Add(new EmploymentContractAddressValidationRules());
            rules.Add(new EmploymentCommencementDateRule());
            rules.Add(new ProductTransfer.EmploymentEmployerEmailAddressValidationRule());
            rules.Add(new SelfEmploymentYearEndDateRule(1));
            rules.Add(new SelfEmploymentYearEndDateRule(2));
            // This rule and the two combined income rules further down are the only rules in this
            // overload built with the data model.
            rules.Add(new ProductTransfer.IncomeFieldsMandatoryValidationRule(dataModel));
            rules.Add(new PartAndPartValidationRule());
            rules.Add(new FeesTotalPaidValidationRule());
            rules.Add(new ProductTransfer.FeesFeesPaymentMadeValidationRule());
            rules.Add(new ProductTransfer.FeesChargesPaymentMadeValidationRule());
            rules.Add(new AdditionalBorrowingLtvValidationRule());
            rules.Add(new ProductTransfer.InterestOnlyLtvPartValidationRule());
            rules.Add(new ProductTransfer.AdditionalBorrowingInterestOnlyWithSaleOfOtherPropertyLtvValidationRule());
            rules.Add(new InterestOnlyCombinedIncomeValidationRule(dataModel));
            rules.Add(new FamilyMemberRule());
            // This is the ProductTransfer version, which takes its maximum age from configuration
            // by illustration type and checks the future-dated term of every loan element.
            rules.Add(new ProductTransfer.AgeAtEndTermValidationRule());
            rules.Add(new ProductTransfer.AdditionalBorrowingRemainingTermValidationRule());
            rules.Add(new AdditionalBorrowingMandatoryPurposesValidationRule());
            rules.Add(new AdditionalBorrowingPurposeTotalValidationRule());
            rules.Add(new DebtConsolidationValidationRule());
            rules.Add(new ProductTransfer.OverallLoanTermValidationRule());
            rules.Add(new ProductTransfer.TermIncreaseLtvValidationRule());
            rules.Add(new ProductTransfer.MinMaxLoanTermValidationRule());
            rules.Add(new BuyToLetMinimumCombinedIncomeValidationRule(dataModel));
            rules.Add(new ProductTransfer.ProductValidationRule());
            rules.Add(new HowManyBtlsValidationRule());
            rules.Add(new TaxIdValidationRule());
            rules.Add(new StateBenefitsMandatoryValidationRule());
            rules.Add(new DisallowNonDependantAndNonResidentValidationRule());
            return rules;
        }
    }
}
