#region Using Directives

using DorraBex.DataModel.Enums;

#endregion

namespace DorraBex.DataModel
{
    /// <summary>
    /// Interface to retrieve system token configuration values used in the data model.
    /// </summary>
    public interface IDataModelConfiguration
    {
        /// <summary>
        /// Gets the specified value from the system tokens.
        /// </summary>
        /// <typeparam name="T">The type of the value to retrieve.</typeparam>
        /// <param name="propertyName">A property with the specified name must exist on the interface.</param>
        /// <returns>The value matching the system token identified by the property name.</returns>
        T GetPropertyByName<T>(string propertyName);

        /// <summary>
        /// Gets the maximum number of other properties from the system tokens.
        /// </summary>
        /// <value>The maximum other property count.</value>
        int MaximumOtherPropertyCount { get; }

        /// <summary>
        /// Gets the maximum number of other loans from the system tokens.
        /// </summary>
        /// <value>The maximum resi loan count.</value>
        int MaximumResiLoanCount { get; }

        /// <summary>
        /// Gets the maximum number of dependants from the system tokens.
        /// </summary>
        /// <value>The maximum dependants.</value>
        int MaximumOccupiers { get; }

        /// <summary>
        /// Gets the resi net profit first year maximum from the system tokens.
        /// </summary>
        /// <value>The resi net profit first year maximum.</value>
        int ResidentialNetProfitFirstYearMaximum { get; }

        /// <summary>
        /// Gets the resi net profits next year max from the system tokens.
        /// </summary>
        /// <value>The resi net profits next year max.</value>
        int ResidentialNetProfitsNextYearMax { get; }

        /// <summary>
        /// Gets the resi minimum net profit range from the system tokens.
        /// </summary>
        /// <value>The resi minimum net profit range.</value>
        int ResidentialMinimumNetProfitRange { get; }

        /// <summary>
        /// Gets the resi minimum gross income for interest only from the system tokens.
        /// </summary>
        int ResidentialMinimumGrossIncomeForInterestOnly { get; }

        /// <summary>
        /// Gets the btl minimum gross income for interest only from the system tokens.
        /// </summary>
        int BuyToLetMinimumGrossIncomeForInterestOnly { get; }

        /// <summary>
        /// Gets the btl minimum count for a user to be considered a portfolio landlord from the system tokens.
        /// </summary>
        int BuyToLetMinimumCountToBeConsideredPortfolioLandlord { get; }

        /// <summary>
        /// Gets the btl max portfolio size from the system tokens.
        /// </summary>
        int BuyToLetMaximumPortfolioSize { get; }

        /// <summary>
        /// Gets the flag to enable/disable btl portfolio landlord product filtering from the system tokens.
        /// </summary>
        bool PortfolioLandlordProductFilteringFlag { get; }

        /// <summary>
        /// Gets the btl max ltv from the system tokens.
        /// </summary>
        int BuyToLetMaximumLoanToValue { get; }

        /// <summary>
        /// Gets the btl portfolio landlord max ltv from the system tokens.
        /// </summary>
        int BuyToLetPortfolioLandlordMaximumLoanToValue { get; }

        /// <summary>
        /// Gets the resi shared ownership max ltv value from the system tokens.
        /// </summary>
        int ResidentialSharedOwnershipMaxLtv { get; }

        /// <summary>
        /// Gets the resi custom build max ltv value from the system tokens.
        /// </summary>
        int ResidentialCustomBuildMaxLtv { get; }

        /// <summary>
        /// Gets the resi minimum guarantor age from the system tokens.
        /// </summary>
        int ResidentialMinimumGuarantorAge { get; }

        /// <summary>
        /// Gets the resi maximum guarantor age from the system tokens.
        /// </summary>
        int ResidentialMaximumGuarantorAge { get; }

        /// <summary>
        /// Gets the resi minimum applicant age from the system tokens.
        /// </summary>
        int ResidentialMinimumApplicantAge { get; }
        
        /// <summary>
        /// Gets the resi maximum applicant age from the system tokens.
        /// </summary>
        int ResidentialMaximumApplicantAge { get; }

        /// <summary>
        /// Gets the offline max resi loan term from the system tokens.
        /// </summary>
        int ProductTransferResidentialMaximumLoanTerm { get; }

        /// <summary>
        /// Gets the offline min resi loan term from the system tokens.
        /// </summary>
        int ProductTransferResidentialMinimumLoanTerm { get; }

        /// <summary>
        /// Gets the offline maximum Resi age at end of term from the system tokens.
        /// </summary>
        int ProductTransferResidentialMaximumAgeAtEndTerm { get; }
        
        /// <summary>
        /// Gets the maximum permissable Resi age at end of term from the system tokens
        /// </summary>
        int ResidentialMaximumAgeAtEndTerm { get; }

        /// <summary>
        /// Gets the minimum age of a BTL Product Transfer or BTL New Business Loan Applicant from the system tokens.
        /// </summary>
        int BuyToLetMinimumApplicantAge { get; }

        /// <summary>
        /// Gets the maximum age of a BTL Product Transfer or BTL New Business Loan Applicant from the system tokens.
        /// </summary>
        int BuyToLetMaximumApplicantAge { get; }

        /// <summary>
        /// Gets the minimum age of a BTL Product Transfer or BTL New Business Loan Primary Applicant from the system tokens.
        /// </summary>
        int BuyToLetMinimumPrimaryApplicantAge { get; }

        /// <summary>
        /// Gets the offline max btl product transfer term from the system tokens.
        /// </summary>
        int ProductTransferBuyToLetMaximumLoanTerm { get; }

        /// <summary>
        /// Gets the maximum permissable Btl age at end of term from the system tokens
        /// </summary>
        int BuyToLetMaximumAgeAtEndTerm { get; }

        /// <summary>
        /// Gets the offline max Btl age at end of term from the system tokens.
        /// </summary>
        int ProductTransferBuyToLetMaximumAgeAtEndTerm { get; }

        /// <summary>
        /// Gets the URL to the ProductTransferDocumentUploadUrl from the system tokens.
        /// </summary>
        string ProductTransferDocumentUploadUrl { get; }
        
        /// <summary>
        /// Gets the URL to the NewLoanDocumentUploadUrl from the system tokens.
        /// </summary>
        string NewLoanDocumentUploadUrl { get; }

        /// <summary>
        /// Gets the flag to turn on/off the Guarantor functionality
        /// </summary>
        bool EnableGuarantorFunctionality { get; }

        /// <summary>
        /// Gets PRODTFR_MAX_RESI_ADDITIONAL_BORROWING_LTV from the system tokens
        /// </summary>
        decimal MaxResiAdditionalBorrowingLtv { get; }

        /// <summary>
        /// Gets PRODTFR_MAX_RESI_ADDITIONAL_BORROWING_SALE_OF_OTHER_PROPERTY_LTV from the system tokens
        /// </summary>
        decimal MaxResiAdditionalBorrowingSaleOfOtherPropertyLtv { get; }

        /// <summary>
        /// Gets PRODTFR_MAX_BTL_ADDITIONAL_BORROWING_LTV from the system tokens
        /// </summary>
        decimal MaxBtlAdditionalBorrowingLtv { get; }

        /// <summary>
        /// Gets PRODTFR_MAX_INTEREST_ONLY_LTV from the system tokens
        /// </summary>
        decimal MaxInterestOnlyLtv { get; }


        /// <summary>
        /// Gets PRODTFR_MAX_LTV_FOR_TERM_INCREASE from the system tokens
        /// </summary>
        decimal MaxLtvForTermIncrease { get; }

        /// <summary>
        /// Gets MAX_FIRST_STAGED_PAYMENT_PROPORTION_OF_LAND_COST from the system tokens
        /// </summary>
        decimal MaxFirstStagedPaymentProportionOfLandCost { get; }

        /// <summary>
        /// Gets MAX_AGE_FOR_EMPLOYED_INCOME from the system tokens
        /// </summary>
        int MaxAgeForEmployedIncome { get; }

        /// <summary>
        /// Gets PRODTFR_YEARS_BEFORE_RETIREMENT_CHECK from the system tokens
        /// </summary>
        int YearsBeforeRetirementCheck { get; }

        /// <summary>
        /// Gets MAX_AGE_AT_TERM_FOR_ADDITIONAL_BORROWING from the system tokens
        /// </summary>
        int MaxAgeAtTermForAdditionalBorrowing { get; }

        /// <summary>
        /// Gets PRODTFR_MAX_HIGH_VALUE_PROPERTY_LTV_ALLOWING_ADDITIONAL_BORROWING from the system tokens
        /// </summary>
        decimal MaxHighValuePropertyLtvAllowingAdditionalBorrowing { get; }

        /// <summary>
        /// Gets PRODTFR_INTEREST_ONLY_COMBINED_INCOME_MINIMUM from the system tokens
        /// </summary>
        int InterestOnlyCombinedIncomeMinimum { get; }

        /// <summary>
        /// Gets PRODTFR_BTL_INCOME_MINIMUM from the system tokens
        /// </summary>
        int BuyToLetIncomeMinimum { get; }

        /// <summary>
        /// Gets MINIMUM_SHARES_HELD_IN_COMPANY from the system tokens
        /// </summary>
        int MinimumSharesHeldInCompany { get; }

        /// <summary>
        /// Gets PRODTFR_HIGH_VALUE_PROPERTY from the system tokens
        /// </summary>
        int HighValueProperty { get; }
    }
}
