/*
 * Supplies lending limits, age bounds, loan-to-value caps, income floors and feature flags to the
 * data model, mostly by reading named system tokens from RALDAROConfiguration.SystemTokenStore
 * with a fallback value passed on each call. The class keeps no state of its own: each
 * token-backed property calls the store again on every access, so a changed token shows on the
 * next read. Callers reach it through the single Instance, either by typed property or by name
 * through GetPropertyByName. Some values are converted on the way out: month counts become whole
 * years and percentages become fractions.
 */
#region Using Directives

using System;

using DorraBex.DataModel.Enums;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;

#endregion

namespace DorraBex.DataModel
{
    public class DataModelConfiguration : IDataModelConfiguration
    {
        /// <summary>
        /// This is the only instance, because the constructor is private; code outside the class
        /// can reach the configuration only through this property, typed as the interface.
        /// </summary>
        public static IDataModelConfiguration Instance { get; } = new DataModelConfiguration();

        private DataModelConfiguration()
        {
        }

        /// <summary>
        /// Looks the name up by reflection on the concrete class, so it must match a public
        /// property exactly, including case; methods such as GetMaximumArrears cannot be reached
        /// this way. The boxed value is then cast to T, so T must be the property's own type:
        /// GetPropertyByName&lt;int&gt;("MaximumBankruptcyCount") gives 2, while asking for it as
        /// long fails the unboxing cast with InvalidCastException.
        /// </summary>
        public T GetPropertyByName<T>(string propertyName)
        {
            var propertyInfo = typeof(DataModelConfiguration).GetProperty(propertyName);
            // A missing name is reported as a NullReferenceException that carries the name, not as
            // an argument error, so callers that catch the failure must expect that type.
            if (propertyInfo == null)
            {
                throw new NullReferenceException($"The property '{propertyName}' does not exist on '{nameof(IDataModelConfiguration)}'.");
            }

            return (T)propertyInfo.GetValue(this);
        }

        /// <summary>
        /// Fallback for BuyToLetMinimumCountToBeConsideredPortfolioLandlord when
        /// MIN_BTL_PORTFOLIO_SIZE is not set.
        /// </summary>
        private const int DefaultMinCountToBeConsideredPortfolioLandlord = 4;
        /// <summary>
        /// Fallback for MAX_BTL_PORTFOLIO_SIZE, and also for MaximumOccupiers and
        /// YearsBeforeRetirementCheck, so changing it changes all three defaults.
        /// </summary>
        private const int DefaultMaxPortfolioSize = 10;
        
        /// <summary>
        /// The maximum product transfer term in years
        /// </summary>
        private const int ProductTransferMaximumTermInYears = 40;

        /// <summary>
        /// Buy-to-let illustrations take their limit from BTL_MAX_PROPERTIES, defaulting to 0 when
        /// the token is unset; every other illustration type is fixed at 1 with no token lookup.
        /// </summary>
        public int GetMaximumProperties(IllustrationType illustrationType) => illustrationType == IllustrationType.BuyToLet 
            ? RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("BTL_MAX_PROPERTIES", 0)
            : 1;

        /// <summary>
        /// The test is inverted: any type other than BuyToLet reads RESI_MAX_ARREAR, and BuyToLet
        /// reads BTL_MAX_ARREAR; both fall back to 1.
        /// </summary>
        public int GetMaximumArrears(IllustrationType illustrationType) => illustrationType != IllustrationType.BuyToLet 
            ? RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_MAX_ARREAR", 1)
            : RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("BTL_MAX_ARREAR", 1);

        public int MaximumResiLoanCount => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_MAX_OTHER_LOAN", 0);

        public int MaximumOtherPropertyCount => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("MAX_OTHER_PROPERTIES", 0);
        
        public int MaximumOccupiers => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_MAX_DEPENDANTS", DefaultMaxPortfolioSize);

        /// <summary>
        /// These three limits are fixed in code and read no token, so configuration cannot change
        /// them.
        /// </summary>
        public int MaximumBankruptcyCount => 2;

        public int MaximumArrearsCount => 4;

        public int MaximumJudgementsCount => 4;

        public int ResidentialNetProfitFirstYearMaximum => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_NET_PROFIT_FIRST_YEAR_MAX", 0);

        public int ResidentialNetProfitsNextYearMax => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_NET_PROFIT_NEXT_YEAR_MAX", 0);

        public int ResidentialMinimumNetProfitRange => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_MIN_NET_PROFIT_RANGE", 0);

        /// <summary>
        /// The token names for the two interest-only income floors come from constants on
        /// ReferenceDataManager rather than from literals here.
        /// </summary>
        public int ResidentialMinimumGrossIncomeForInterestOnly => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt(ReferenceDataManager.RESI_MIN_GROSS_INCOME_FOR_INTEREST_ONLY, 0);

        public int BuyToLetMinimumGrossIncomeForInterestOnly => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt(ReferenceDataManager.BTL_MIN_GROSS_INCOME_FOR_INTEREST_ONLY, 0);

        public int BuyToLetMinimumCountToBeConsideredPortfolioLandlord => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("MIN_BTL_PORTFOLIO_SIZE", DefaultMinCountToBeConsideredPortfolioLandlord);

        public int BuyToLetMaximumPortfolioSize => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("MAX_BTL_PORTFOLIO_SIZE", DefaultMaxPortfolioSize);

        public bool PortfolioLandlordProductFilteringFlag => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsBool("BTL_PORTFOLIO_LANDLORD_PRODUCT_FILTER", false);

        public int BuyToLetMaximumLoanToValue => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("BTL_MAX_LTV", 0);

        public int BuyToLetPortfolioLandlordMaximumLoanToValue => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("BTL_PORTFOLIO_LANDLORD_MAX_LTV", 0);

        public int ResidentialSharedOwnershipMaxLtv => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_SHARED_OWNERSHIP_MAX_LTV", 0);

        public int ResidentialCustomBuildMaxLtv => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_CUSTOM_BUILD_MAX_LTV", 0);

        public int ResidentialMinimumGuarantorAge => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_MIN_GUARANTOR_AGE", 0);

        public int ResidentialMaximumGuarantorAge => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_MAX_GUARANTOR_AGE", 0);

        public int ResidentialMinimumApplicantAge => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_MIN_APPLICANT_AGE", 0);

        public int ResidentialMaximumApplicantAge => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RESI_MAX_APPLICANT_AGE", 0);

        /// <summary>
        /// The token holds months, and the property returns whole years by integer division, which
        /// truncates: 300 gives 25, and 305 also gives 25. With no token the default is 40 * 12 =
        /// 480 months, which gives 40.
        /// </summary>
        public int ProductTransferResidentialMaximumLoanTerm => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_RESI_MAX_TERM_MONTHS", ProductTransferMaximumTermInYears * 12) / 12;

        /// <summary>
        /// This uses the same month-to-year conversion with a 12-month default, which gives 1; any
        /// token value below 12 yields 0.
        /// </summary>
        public int ProductTransferResidentialMinimumLoanTerm => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_RESI_MIN_TERM_MONTHS", 12) / 12;

        public int ProductTransferResidentialMaximumAgeAtEndTerm => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_RESI_MAX_AGE_AT_ENDTERM", 85);

        public int ResidentialMaximumAgeAtEndTerm => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("RES_MAX_AGE_AT_ENDTERM", 0);

        public int BuyToLetMinimumApplicantAge => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("BTL_MIN_APPLICANT_AGE", 0);

        public int BuyToLetMaximumApplicantAge => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("BTL_MAX_APPLICANT_AGE", 0);

        public int BuyToLetMinimumPrimaryApplicantAge => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("BTL_MIN_PRIMARY_APPLICANT_AGE", 0);

        /// <summary>
        /// Unlike the residential term, the fallback here is 0 months, so an unset token gives a
        /// maximum term of 0 years.
        /// </summary>
        public int ProductTransferBuyToLetMaximumLoanTerm => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_BTL_MAX_TERM_MONTHS", 0) / 12;

        public int BuyToLetMaximumAgeAtEndTerm => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("BTL_MAX_AGE_AT_ENDTERM", 0);

        public int ProductTransferBuyToLetMaximumAgeAtEndTerm => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_BTL_MAX_AGE_AT_ENDTERM", 70);

        /// <summary>
        /// No fallback is passed for either upload URL, so what comes back for an absent token
        /// depends on the store.
        /// </summary>
        public string ProductTransferDocumentUploadUrl => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("PRODTFR_DOCUMENT_UPLOAD_URL");

        public string NewLoanDocumentUploadUrl => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("NEWLOAN_DOCUMENT_UPLOAD_URL");

        public bool EnableGuarantorFunctionality => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsBool("GUARANTOR_FUNCTIONALITY", false);

        /// <summary>
        /// The token holds a percentage, and the property returns a fraction: the default 85
        /// becomes 0.85, and a token of 62.5 becomes 0.625 because the division is done in decimal.
        /// The other decimal LTV and proportion properties below follow the same rule.
        /// </summary>
        public decimal MaxResiAdditionalBorrowingLtv => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDecimal("PRODTFR_MAX_RESI_ADDITIONAL_BORROWING_LTV", 85) / 100;

        public decimal MaxResiAdditionalBorrowingSaleOfOtherPropertyLtv => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDecimal("PRODTFR_MAX_RESI_ADDITIONAL_BORROWING_SALE_OF_OTHER_PROPERTY_LTV", 60) / 100;

        public decimal MaxBtlAdditionalBorrowingLtv => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDecimal("PRODTFR_MAX_BTL_ADDITIONAL_BORROWING_LTV", 75) / 100;

        public decimal MaxInterestOnlyLtv => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDecimal("PRODTFR_MAX_INTEREST_ONLY_LTV", 75) / 100;

        public decimal MaxLtvForTermIncrease => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDecimal("PRODTFR_MAX_LTV_FOR_TERM_INCREASE", 85) / 100;

        public decimal MaxFirstStagedPaymentProportionOfLandCost => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDecimal("MAX_FIRST_STAGED_PAYMENT_PROPORTION_OF_LAND_COST", 85) / 100;

        public int MaxAgeForEmployedIncome => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("MAX_AGE_FOR_EMPLOYED_INCOME", 68);

        public int YearsBeforeRetirementCheck => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_YEARS_BEFORE_RETIREMENT_CHECK", DefaultMaxPortfolioSize);

        public int MaxAgeAtTermForAdditionalBorrowing => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("MAX_AGE_AT_TERM_FOR_ADDITIONAL_BORROWING", 75);

        public decimal MaxHighValuePropertyLtvAllowingAdditionalBorrowing => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDecimal("PRODTFR_MAX_HIGH_VALUE_PROPERTY_LTV_ALLOWING_ADDITIONAL_BORROWING", 80) / 100;

        /// <summary>
        /// The income floors and the high-value threshold are read as plain int amounts with no
        /// scaling, unlike the LTV fractions above.
        /// </summary>
        public int InterestOnlyCombinedIncomeMinimum => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_INTEREST_ONLY_COMBINED_INCOME_MINIMUM", 50000);

        public int BuyToLetIncomeMinimum => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_BTL_INCOME_MINIMUM", 25000);

        public int MinimumSharesHeldInCompany => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("MINIMUM_SHARES_HELD_IN_COMPANY", 20);

        public int HighValueProperty => RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("PRODTFR_HIGH_VALUE_PROPERTY", 500000);
    }
}
