/*
 * Read-only limits and settings that the data model's rules consult: counts, ages, loan terms,
 * loan-to-value caps, income thresholds, upload URLs and feature flags. Most limits are fixed
 * properties. Property and arrears maximums instead depend on the illustration type, and any other
 * setting can be fetched by name through a generic lookup. The Policy accessors in the validation
 * constants read same-named members from DataModelConfiguration.Instance each time they are
 * accessed.
 */
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel
{
    public interface IDataModelConfiguration
    {
        /// <summary>
        /// Returns the setting with the given name as type T, for values that have no dedicated
        /// member here.
        /// </summary>
        T GetPropertyByName<T>(string propertyName);
        int MaximumResiLoanCount { get; }
        int MaximumBankruptcyCount { get; }
        int MaximumArrearsCount { get; }
        int MaximumJudgementsCount { get; }
        int MaximumOtherPropertyCount { get; }
        int MaximumOccupiers { get; }
        /// <summary>
        /// Unlike the fixed counts above, these two maximums vary with the illustration type passed
        /// in.
        /// </summary>
        int GetMaximumProperties(IllustrationType illustrationType);
        int GetMaximumArrears(IllustrationType illustrationType);
        int ResidentialNetProfitFirstYearMaximum { get; }
        int ResidentialNetProfitsNextYearMax { get; }
        int ResidentialMinimumNetProfitRange { get; }
        int ResidentialMinimumGrossIncomeForInterestOnly { get; }
        int BuyToLetMinimumGrossIncomeForInterestOnly { get; }
        int BuyToLetMinimumCountToBeConsideredPortfolioLandlord { get; }
        int BuyToLetMaximumPortfolioSize { get; }
        bool PortfolioLandlordProductFilteringFlag { get; }
        /// <summary>
        /// Loan-to-value maximums in this block are typed int, whereas the additional-borrowing,
        /// interest-only and term-increase caps below are decimal. Check the units before comparing
        /// values from the two groups.
        /// </summary>
        int BuyToLetMaximumLoanToValue { get; }
        int BuyToLetPortfolioLandlordMaximumLoanToValue { get; }
        int ResidentialSharedOwnershipMaxLtv { get; }
        int ResidentialCustomBuildMaxLtv { get; }
        int ResidentialMinimumGuarantorAge { get; }
        int ResidentialMaximumGuarantorAge { get;  }
        int ResidentialMinimumApplicantAge { get;  }
        int ResidentialMaximumApplicantAge { get; }
        int ProductTransferResidentialMaximumLoanTerm { get; }
        int ProductTransferResidentialMinimumLoanTerm { get; }
        int ResidentialMaximumAgeAtEndTerm { get; }
        int BuyToLetMinimumApplicantAge { get; }
        int BuyToLetMaximumApplicantAge { get; }
        int BuyToLetMinimumPrimaryApplicantAge { get; }
        int ProductTransferBuyToLetMaximumLoanTerm { get; }
        int BuyToLetMaximumAgeAtEndTerm { get; }
        int ProductTransferResidentialMaximumAgeAtEndTerm { get; }
        int ProductTransferBuyToLetMaximumAgeAtEndTerm { get; }
        /// <summary>
        /// The two upload URLs split product-transfer cases from new-loan cases.
        /// </summary>
        string ProductTransferDocumentUploadUrl { get; }
        string NewLoanDocumentUploadUrl { get; }
        bool EnableGuarantorFunctionality { get; }

        /// <summary>
        /// Each of these decimal caps is re-exposed unchanged through Constants.Policy.
        /// </summary>
        decimal MaxResiAdditionalBorrowingLtv { get; }

        decimal MaxResiAdditionalBorrowingSaleOfOtherPropertyLtv { get; }

        decimal MaxBtlAdditionalBorrowingLtv { get; }

        decimal MaxInterestOnlyLtv { get; }

        decimal MaxLtvForTermIncrease { get; }

        decimal MaxFirstStagedPaymentProportionOfLandCost { get; }

        int MaxAgeForEmployedIncome { get; }

        int YearsBeforeRetirementCheck { get; }

        int MaxAgeAtTermForAdditionalBorrowing { get; }

        decimal MaxHighValuePropertyLtvAllowingAdditionalBorrowing { get; }

        int InterestOnlyCombinedIncomeMinimum { get; }

        int BuyToLetIncomeMinimum { get; }

        int MinimumSharesHeldInCompany { get; }

        int HighValueProperty { get; }
    }
}
