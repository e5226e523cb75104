/*
 * Holds a buy-to-let property and mortgage application as raw string values and nested validator
 * objects, and checks them in Validate. Validate adds error codes, some with message arguments, to
 * the results table under the prefix plus a field name. The checks cover the investment plan
 * dates, purchase price bounds, secured loan amount against loan-type limits and the product
 * allowance, and the loan term in years. Limits come from ReferenceDataManager system parameters,
 * except for a fixed 3,000,000 price ceiling. CalculateLTV derives a loan-to-value percentage from
 * the same price and loan strings.
 */
using System;
using System.Collections;
using System.Xml;

using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.Validation.Generic;
using DorraBex.Offline.Validation.FAFValidation;

namespace DorraBex.Offline.Validation.BTLFAFValidation
{
	[Serializable]
	public class PropertyValidator
	{		
		private AddressValidator address;
		private string location;
		private string tenure;
		private string builtInLast6MonthsOrUnderConstruction;
		private string isBuilderRegistered;
		private string remainingTermOfLease;
		private string groundRentPerAnnum;
		private string willReceivePurchaseIncentives;
		private string purchaseIncentive;
		private string propertyType;
		private string description;
		private string yearBuilt;
		private string structure;
		private string roof;
		private string totalLand;
		private string parkingArrangements;
		private string garageLocation;
		private string privateSale;
		private string selfBuild;
		private string sharedOwnership;
		private string isNearBusinessPremises;
		private string nearBusinessPremisesDetails;
		private string onlyUsedForResidentialPurposes;
		private string formerLAOrMOD;
		private string loanType;
		private string purchasedInLast6Months;

		// Number of flat rooms
		private string livingRooms;
		private string bedrooms;
		private string bathrooms;
		private string toilets;
		private string kitchens;
		private string outbuildings;

		/// <summary>
		/// Created in the constructor, so it is non-null until a caller assigns null; address,
		/// estateAgent, applicantBankDetails and solicitor have no such default and stay null until
		/// set.
		/// </summary>
		private FlatValidator flatDetails;
		
		private string directValuationArranged;
		private string valuationOfProperty;

		private EstateAgentValidator estateAgent;
		
		// mortgage details - sub section
		private string securedLoanAmount;
		private string securedLoanTerm;
		private string unsecuredAmount;
		private string unsecuredLoanTerm;

		private string securedAmountAllowed;
		private string unsecuredAmountAllowed;
		private string totalBorrowingAllowed;
		private string homePurchasePrice;
		private string repaymentMethod;
		private string mortgageProduct;
		private string interestRate;
		private string purposeOfLoan;
		/// <summary>
		/// An untyped list created empty in the constructor; the DepositDetails attribute names
		/// DepositValidator as the type tied to it.
		/// </summary>
		private ArrayList depositDetails;

		private string freeLegalService;
		private string dateStartedPlan1;
		private string dateStartedPlan2;
		private string dateStartedPlan3;
		private string maturityDatePlan1;
		private string maturityDatePlan2;
		private string maturityDatePlan3;
		private string incentiveAmount;

		private BankDetailsValidator applicantBankDetails;

		private string interestOnly;
		private string capitalAndInterest;

		private string useRemortgageService;
        private string arrange;
        private string admin;
        private string valuation;
        private string insurance;
		
		private string productInterestRate;

		private string rentalIncome;
		private string useDorraBexSolicitor;
        private string receiveIncentives;
        private string relativeOccupy;
        private string builder;

		private SolicitorValidator solicitor;

		public PropertyValidator()
		{
			depositDetails = new ArrayList();
			flatDetails = new FlatValidator();
		}

		[CustomValidation]
		public void Validate(Hashtable results, XmlNode refData, string prefix)
		{
			// Each plan's start date is checked against its own maturity date, and any error is
			// reported under the maturity field name.
			ValidateInvestmentDate(DateStartedPlan1, MaturityDatePlan1, "MaturityDatePlan1", results, prefix);
			ValidateInvestmentDate(DateStartedPlan2, MaturityDatePlan2, "MaturityDatePlan2", results, prefix);
			ValidateInvestmentDate(DateStartedPlan3, MaturityDatePlan3, "MaturityDatePlan3", results, prefix);

            double homePurchasePriceAsDouble = Utils.ConvertToDouble(homePurchasePrice, 0);

            int minPropertyValue = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_PROPERTY_VALUE");
            // The minimum price check applies only when a price was entered, so an empty price
            // gives no KFI0034. N0 formats the limit with group separators and no decimals, e.g.
            // 75000 as "75,000" in an English culture.
            if (!xmlData.IsNullOrEmpty(homePurchasePrice) && homePurchasePriceAsDouble < minPropertyValue)
            {
                Utils.AddToHash(results, prefix + "HomePurchasePrice", new string[] { "KFI0034", minPropertyValue.ToString("N0") });
            }

            // This check is independent of the minimum check, so a price is tested against both
            // bounds.
            if (homePurchasePriceAsDouble > 3000000)
            {
                Utils.AddToHash(results, prefix + "HomePurchasePrice", "BTLDIP014");
            }

            int minLoanAmount;
            int maxLoanAmount;

            // Only the exact string "2" selects the remortgage limits; null, empty or any other
            // loan type value uses the new-loan limits.
            if ("2".Equals(loanType)) 
            {
                minLoanAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_REMORTGAGE_SECURED_LOAN_AMOUNT");
                maxLoanAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_REMORTGAGE_SECURED_LOAN_AMOUNT");
            
            }
            else
            {
                minLoanAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_NEW_LOAN_SECURED_LOAN_AMOUNT");
                maxLoanAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_NEW_LOAN_SECURED_LOAN_AMOUNT");
            } 
            int securedLoanAmountAsInt = Utils.ConvertToInt(securedLoanAmount);
			// The else-if means at most one of the BTLDIP016 and BTLDIP017 errors is added for the
			// loan amount.
			if (securedLoanAmountAsInt < minLoanAmount)
			{
				Utils.AddToHash(results, prefix + "SecuredLoanAmount", new string[] { "BTLDIP016", minLoanAmount.ToString("N0") });
			}
			else if (securedLoanAmountAsInt > maxLoanAmount)
			{
				Utils.AddToHash(results, prefix + "SecuredLoanAmount", new string[] { "BTLDIP017", maxLoanAmount.ToString("n0") });
			}

			//Secured loan amount cannot be greater than "Secured amount allowed" per product
            int securedAmountAllowedAsInt = Utils.ConvertToInt(securedAmountAllowed);
			// This check runs even when a range error was already added, so one loan amount can
			// carry both a range code and BTLFAF009 under the same key.
			if (securedLoanAmountAsInt > securedAmountAllowedAsInt )
			{
                Utils.AddToHash(results, prefix + "SecuredLoanAmount", "BTLFAF009");
			}

			int securedLoanTermAsInt = Utils.ConvertToInt(securedLoanTerm, 0);			
			// The division is done on ints before being stored as double, so months convert to
			// whole years with the remainder dropped. For example, 305 months gives 25, not 25.4.
			// The loan term is then compared against these year counts.
			double maximumTermAsInt = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_TERM_MONTHS") / 12;
			double minimumTermAsInt = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_TERM_MONTHS") / 12;			

			// The minimum and maximum term checks are separate ifs, not else-if.
			if (securedLoanTermAsInt < minimumTermAsInt)
			{
                Utils.AddToHash(results, prefix + "SecuredLoanTerm", new string[] { "BTLDIP029", minimumTermAsInt.ToString() });
			}
			
			if (securedLoanTermAsInt > maximumTermAsInt) 
			{
                Utils.AddToHash(results, prefix + "SecuredLoanTerm", new string[] { "BTLFAF005", maximumTermAsInt.ToString() });
			}
			//validate additional borrowing
			Generic.AdditionalBorrowing.ValidateAdditionalBorrowing(results,prefix,AdditionalBorrowingAmount,AdditionalExplainedAmount);
        }
		
		/// <summary>
		/// Adds FAF0020 under the given field only when both dates are present and the start is
		/// later than maturity; a missing date on either side means no error. A non-empty value
		/// that DateTime.TryParse cannot read counts as missing.
		/// </summary>
		private void ValidateInvestmentDate(string sDateStarted, string sMaturityDate, string sValidationField, Hashtable results, string prefix)
		{
			DateTime dateStarted = DateTime.MinValue;
			if (!string.IsNullOrEmpty(sDateStarted)&& !xmlData.isNull(sDateStarted))
				DateTime.TryParse(sDateStarted, out dateStarted);

			DateTime maturityDate = DateTime.MinValue;
			if (!string.IsNullOrEmpty(sMaturityDate) && !xmlData.isNull(sMaturityDate))
				DateTime.TryParse(sMaturityDate, out maturityDate);

			if (dateStarted != DateTime.MinValue && maturityDate != DateTime.MinValue && dateStarted > maturityDate)
				Utils.AddToHash(results, prefix + sValidationField, "FAF0020");
		}

		/// <summary>
		/// Returns the secured loan amount as a percentage of the purchase price. For example,
		/// 150000 over 200000 gives 75. It returns 0 when either value is not above zero, which
		/// also avoids dividing by zero.
		/// </summary>
		public double CalculateLTV()
		{
            double priceOfHome = Utils.ConvertToDouble(homePurchasePrice, 0);
            double loanAmount = Utils.ConvertToDouble(securedLoanAmount, 0);
			
			if (loanAmount > 0 && priceOfHome > 0)
				return (loanAmount / priceOfHome) * 100;
			else
				return 0;
		}
		
		public AddressValidator Address
		{
			get { return address; }
			set { address = value; }
		}
		
		public string Location
		{
			get { return location; }
			set { location = value; }
		}

		public string Tenure
		{
			get { return tenure; }
			set { tenure = value; }
		}

		public string BuiltInLast6MonthsOrUnderConstruction
		{
			get { return builtInLast6MonthsOrUnderConstruction; }
			set { builtInLast6MonthsOrUnderConstruction = value; }
		}

		public string IsBuilderRegistered
		{
			get { return isBuilderRegistered; }
			set { isBuilderRegistered = value; }
		}

		public string RemainingTermOfLease
		{
			get { return remainingTermOfLease; }
			set { remainingTermOfLease = value; }
		}

		public string GroundRentPerAnnum
		{
			get { return groundRentPerAnnum; }
			set { groundRentPerAnnum = value; }
		}

		public string WillReceivePurchaseIncentives
		{
			get { return willReceivePurchaseIncentives; }
			set {  willReceivePurchaseIncentives = value; }
		}

        /// <summary>
        /// An auto-property with its own storage, kept apart from IncentiveAmount and the
        /// incentiveAmount field.
        /// </summary>
        public string IncentivesAmount
        {
            get;
            set;
        }

		public string PurchaseIncentive
		{
			get { return purchaseIncentive; }
			set { purchaseIncentive = value; }
		}

		public string PropertyType
		{
			get { return propertyType; }
			set { propertyType = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public string YearBuilt
		{
			get { return yearBuilt; }
			set { yearBuilt = value; }
		}

		public string Structure
		{
			get { return structure; }
			set { structure = value; }
		}

		public string Roof
		{
			get { return roof; }
			set { roof = value; }
		}

		public string TotalLand
		{
			get { return totalLand; }
			set { totalLand = value; }
		}

		public string ParkingArrangements
		{
			get { return parkingArrangements; }
			set { parkingArrangements = value; }
		}

		public string GarageLocation
		{
			get { return garageLocation; }
			set { garageLocation = value; }
		}

		public string PrivateSale
		{
			get { return privateSale; }
			set { privateSale = value; }
		}

		public string SelfBuild
		{
			get { return selfBuild; }
			set { selfBuild = value; }
		}

		public string SharedOwnership
		{
			get { return sharedOwnership; }
			set { sharedOwnership = value; }
		}

		public string IsNearBusinessPremises
		{
			get { return isNearBusinessPremises; }
			set { isNearBusinessPremises = value; }
		}

		public string NearBusinessPremisesDetails
		{
			get { return nearBusinessPremisesDetails; }
			set { nearBusinessPremisesDetails = value; }
		}

		public string OnlyUsedForResidentialPurposes
		{
			get { return onlyUsedForResidentialPurposes;  }
			set { onlyUsedForResidentialPurposes = value; }
		}

		/// <summary>
		/// The public name differs from its backing field formerLAOrMOD.
		/// </summary>
		public string FormerLocalAuthorityMODOrHousingAuthority
		{
			get { return formerLAOrMOD;  }
			set { formerLAOrMOD = value; }
		}

		// Number of flat rooms
		public string LivingRooms
		{
			get { return livingRooms; }
			set { livingRooms = value; }
		}

		public string Bedrooms
		{
			get { return bedrooms; }
			set { bedrooms = value; }
		}

		public string Bathrooms
		{
			get { return bathrooms; }
			set { bathrooms = value; }
		}

		public string Toilets
		{
			get { return toilets; }
			set { toilets = value; }
		}

		public string Kitchens
		{
			get { return kitchens; }
			set { kitchens = value; }
		}

		public string Outbuildings
		{
			get { return outbuildings; }
			set { outbuildings = value; }
		}

		/// <summary>
		/// The attribute records FlatValidator as the validator type for this nested object.
		/// </summary>
		[ValidatorType(typeof(FlatValidator))]		
		public FlatValidator FlatDetails
		{
			get { return flatDetails; }
			set { flatDetails = value; }
		}

		public string DirectValuationArranged
		{
			get { return directValuationArranged; }
			set { directValuationArranged = value; }
		}

		public string ValuationOfProperty
		{
			get { return valuationOfProperty; }
			set { valuationOfProperty = value; }
		}

		public string Builder
		{
			get { return builder; }
			set { builder = value; }
		}

		/// <summary>
		/// The attribute records EstateAgentValidator as the validator type for this nested object.
		/// </summary>
		[ValidatorType(typeof(EstateAgentValidator))]		
		public EstateAgentValidator EstateAgent
		{
			get { return estateAgent; }
			set { estateAgent = value; }
		}

		// mortgage details - sub section
		
		public string SecuredLoanAmount
		{
			get { return securedLoanAmount; }
			set { securedLoanAmount = value; }
		}

		/// <summary>
		/// Compared in Validate against the minimum and maximum term in whole years derived from
		/// the month parameters.
		/// </summary>
		public string SecuredLoanTerm
		{
			get { return securedLoanTerm; }
			set { securedLoanTerm = value; }
		}

		public string UnsecuredAmount
		{
			get { return unsecuredAmount; }
			set { unsecuredAmount = value; }
		}

		public string UnsecuredLoanTerm
		{
			get { return unsecuredLoanTerm; }
			set { unsecuredLoanTerm = value; }
		}

		/// <summary>
		/// Used by the price checks in Validate and as the denominator in CalculateLTV.
		/// </summary>
		public string HomePurchasePrice
		{
			get { return homePurchasePrice; }
			set { homePurchasePrice = value; }
		}

		public string RepaymentMethod
		{
			get { return repaymentMethod; }
			set { repaymentMethod = value; }
		}

		/// <summary>
		/// Assigning here replaces the list created in the constructor.
		/// </summary>
		[ValidatorType(typeof(DepositValidator))]		
		public ArrayList DepositDetails 
		{ 
			get { return depositDetails; }
			set { depositDetails = value; }
		}

		public string PurposeOfLoan
		{
			get { return purposeOfLoan; }
			set { purposeOfLoan = value; }
		}

		public string FreeLegalService
		{
			get { return freeLegalService; }
			set { freeLegalService = value; }
		}

		/// <summary>
		/// The per-product cap that SecuredLoanAmount must not exceed; Validate reports BTLFAF009
		/// when it is exceeded.
		/// </summary>
		public string SecuredAmountAllowed
		{
			get { return securedAmountAllowed; }
			set { securedAmountAllowed = value; }
		}

		public string UnsecuredAmountAllowed
		{
			get { return unsecuredAmountAllowed; }
			set { unsecuredAmountAllowed = value; }
		}

		public string TotalBorrowingAllowed
		{
			get { return totalBorrowingAllowed; }
			set { totalBorrowingAllowed = value; }
		}

		public string MortgageProduct
		{
			get { return mortgageProduct; }
			set { mortgageProduct = value; }
		}

		public string InterestRate
		{
			get { return interestRate; }
			set { interestRate = value; }
		}
		
		public string DateStartedPlan1
		{
			get { return dateStartedPlan1; }
			set { dateStartedPlan1 = value; }
		}
		public string DateStartedPlan2
		{
			get { return dateStartedPlan2; }
			set { dateStartedPlan2 = value; }
		}
		public string DateStartedPlan3
		{
			get { return dateStartedPlan3; }
			set { dateStartedPlan3 = value; }
		}
		/// <summary>
		/// MaturityDatePlan1 to MaturityDatePlan3 are paired with DateStartedPlan1 to
		/// DateStartedPlan3 in ValidateInvestmentDate, and their property names are the result keys
		/// for FAF0020.
		/// </summary>
		public string MaturityDatePlan1
		{
			get { return maturityDatePlan1; }
			set { maturityDatePlan1 = value; }
		}
		public string MaturityDatePlan2
		{
			get { return maturityDatePlan2; }
			set { maturityDatePlan2 = value; }
		}
		public string MaturityDatePlan3
		{
			get { return maturityDatePlan3; }
			set { maturityDatePlan3 = value; }
		}

		/// <summary>
		/// The attribute records BankDetailsValidator as the validator type for this nested object.
		/// </summary>
		[ValidatorType(typeof(BankDetailsValidator))]		
		public BankDetailsValidator ApplicantBankDetails
		{
			get { return applicantBankDetails; }
			set { applicantBankDetails = value; }
		}

		public string InterestOnly
		{
			get { return interestOnly; }
			set { interestOnly = value; }
		}

		public string CapitalAndInterest
		{
			get { return capitalAndInterest; }
			set { capitalAndInterest = value; }
		}

		public string UseRemortgageService
		{
			get { return useRemortgageService; }
			set { useRemortgageService = value; }
		}

        public string Arrange
        {
            get { return arrange; }
            set { arrange = value; }
        }

        public string Admin
        {
            get { return admin; }
            set { admin = value; }
        }

        public string Valuation
        {
            get { return valuation; }
            set { valuation = value; }
        }

        public string Insurance
        {
            get { return insurance; }
            set { insurance = value; }
        }
		
		public string ProductInterestRate
		{
			get { return productInterestRate; }
			set { productInterestRate = value; }
		}

		public string RentalIncome
		{
			get { return rentalIncome; }
			set { rentalIncome = value; }
		}

		public string UseDorraBexSolicitor
		{
			get { return useDorraBexSolicitor; }
			set { useDorraBexSolicitor = value; }
		}

		/// <summary>
		/// The attribute records SolicitorValidator as the validator type for this nested object.
		/// </summary>
		[ValidatorType(typeof(SolicitorValidator))]		
		public SolicitorValidator Solicitor
		{
			get { return solicitor; }
			set { solicitor = value; }
		}

		/// <summary>
		/// Selects which system-parameter limits apply to SecuredLoanAmount in Validate.
		/// </summary>
		public string LoanType
		{
			get { return loanType; }
			set { loanType = value; }
		}

		public string PurchasedInLast6Months
		{
			get { return purchasedInLast6Months; }
			set { purchasedInLast6Months = value; }
		}

        /// <summary>
        /// Backed by the incentiveAmount field and separate from the IncentivesAmount auto-property
        /// above.
        /// </summary>
        public string IncentiveAmount
        {
            get { return incentiveAmount; }
            set { incentiveAmount = value; }
        }

        public string ReceiveIncentives
        {
            get { return receiveIncentives; }
            set { receiveIncentives = value; }
        }

        public string RelativeOccupy
        {
            get { return relativeOccupy; }
            set { relativeOccupy = value; }
        }

		/// <summary>
		/// Not initialised by the constructor, so it is null until a caller assigns it.
		/// </summary>
		public ArrayList AdditionalBorrowing {get; set;}
		/// <summary>
		/// This amount and AdditionalExplainedAmount are the two values passed to
		/// AdditionalBorrowing.ValidateAdditionalBorrowing at the end of Validate.
		/// </summary>
		public string AdditionalBorrowingAmount {get; set;}
		public string AdditionalExplainedAmount {get; set;}
		/// <summary>
		/// An auto-property with its own storage, independent of GroundRentPerAnnum and its
		/// groundRentPerAnnum field.
		/// </summary>
		public string AnnualGroundRent 
		{ 
			get;
			set;
		}
		public string AnnualServiceCharges 
		{ 
			get;
			set;
		}
	}
}
