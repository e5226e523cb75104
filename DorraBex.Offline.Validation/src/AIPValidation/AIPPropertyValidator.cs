/*
 * Checks the loan and property figures of an agreement-in-principle form and records each rule
 * that is broken as an error code in a result table, often with the limit that was broken. The
 * form's values are held as raw strings in the fields below, set through the properties, and
 * Validate converts them to numbers as it goes. Limits come from system parameters read through
 * ReferenceDataManager. Loan-to-value rules are handed to a validator the factory builds from this
 * instance. Buy-to-let cases skip the residential amount, unsecured and interest-only checks and
 * use their own term limits.
 */
using System;
using System.Collections;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.AIPValidation
{
    /// <summary>
    /// Most amounts are converted inside Validate with a default of zero, so a blank or unparsable
    /// value usually counts as 0 there rather than being reported as a format error.
    /// </summary>
    public class AIPPropertyValidator : Validator
    {


		#region Private constructs
        /// <summary>
        /// These hold the submitted values unconverted; the codes Validate tests, such as loan type
        /// "2" or product type "6", are exact string comparisons, so a value with extra whitespace
        /// would not match.
        /// </summary>
        private string loanType;
        private string productType;
        private string securedLoan;
        private string capitalAndInterestAmount;
        private string interestOnlyAmount;
        private string unsecuredAmount;
        private string homePurchasePrice;
        private string purposeOfLoan;
        private string termOfLoan;
        private string propertyDetailsAvailable;
        private string isSharedOwnership;
        private ArrayList depositDetails;
        private string propertyType;
        private string propertyDescription;
        private string numberStoreysLevels;
        private string propertyNearBusinessPremises;
        private string tenure;
        private string remainingTerm;
        private string numberOfBedrooms;
        private string structure;
        private AddressValidator propertyAddress;
        private string privateSale;
        private string selfBuild;
        private string selfOccupy;
        private string relativeOccupy;
        private string sharedOwnership;
        private string newBuild;
        private string typeOfProduct;
        private string exLocalAuthority;
        private string productInterestRate;
        private string rentalIncome;
        private string receiveIncentives;
        private string rtbDiscount;
        private string buildersDeposit;
        private string location;
        /// <summary>
        /// Buy-to-let is a real bool rather than a string code, and it decides which sections of
        /// Validate run.
        /// </summary>
        private bool isBuyToLet;
        private string repaymentMethod;
        private string selfCertified;
        private int youngestAppAge;
        private int oldestAppAge;
        private string isRedeeming;
        private bool allowsUnsecured;
		#endregion


		#region Constructor

        /// <summary>
        /// Both reference-typed members are created up front, so DepositDetails and PropertyAddress
        /// are non-null unless a caller later assigns null through the setters.
        /// </summary>
        public AIPPropertyValidator()
        {
            depositDetails = new ArrayList();
            propertyAddress = new AddressValidator();
        }

		#endregion

		#region Overall Valid

        /// <summary>
        /// Runs every check in a fixed order and never returns early, so one call can record
        /// several codes, sometimes on the same key. Each key is prefix plus a field name. The
        /// order matters because mortgageAmount from the secured-loan conversion is reused in the
        /// later combined totals.
        /// </summary>
        [CustomValidation]
        public void Validate(Hashtable results, XmlNode refData, string prefix)
        {
            // Home price falls back to 0 when it can't be converted; the 30% unsecured cap, the
            // interest-only purchase price minimum and the RTB discount check all compare against
            // it.
            int homePrice = Utils.ConvertToInt(homePurchasePrice, 0);
            int mortgageAmount = 0;
            // Loan type "2" selects the remortgage min/max secured limits; any other value,
            // including null, selects the new-loan ones.
            bool isRemortgage = "2".Equals(loanType);
            

            //Read from RefData the values for the Min and Max values
            int minMortgageAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(isRemortgage ? "RESI_MIN_REMORTGAGE_SECURED_LOAN_AMOUNT" : "RESI_MIN_NEW_LOAN_SECURED_LOAN_AMOUNT");
            int maxMortgageAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(isRemortgage ? "RESI_MAX_REMORTGAGE_SECURED_LOAN_AMOUNT" : "RESI_MAX_NEW_LOAN_SECURED_LOAN_AMOUNT");

            //encapsulate the repaymentmethod into the type, preventing the need for parsing it several times.
            RepaymentMethod? repm = null;
            // Parsed once into a nullable so later branches can test HasValue; Enum.Parse throws
            // ArgumentException for a name the enum doesn't define, while a numeric string is
            // accepted even if no member has that value.
            if (!xmlData.IsNullOrEmpty(RepaymentMethod))
            {
                repm = (RepaymentMethod)Enum.Parse(typeof (RepaymentMethod), RepaymentMethod);
            }

            if (repm.HasValue)
            {
                // The enum is reached through its full namespace because, in an expression, the
                // bare name RepaymentMethod refers to this class's string property.
                if (repm.Value.Equals(DorraBex.Offline.Forms.Shared.Model.RepaymentMethod.PartAndPart))
                {
                    int securedLoanAmountParse;
                    // TryParse leaves 0 on failure, so a blank part counts as zero in the sum
                    // check below.
                    int.TryParse(SecuredLoan, out securedLoanAmountParse);

                    int capitalAndInterestAmountParse;
                    int.TryParse(CapitalAndInterestAmount, out capitalAndInterestAmountParse);

                    int interestOnlyAmountParse;
                    int.TryParse(InterestOnlyAmount, out interestOnlyAmountParse);

                    // For a part-and-part loan the two parts must add up exactly to the secured
                    // loan. 150000 split as 100000 capital-and-interest and 50000 interest-only
                    // passes. 150000 with 100000 and a blank interest-only part gives 100000 ≠
                    // 150000, so all three fields get FAF0017.
                    if (securedLoanAmountParse != (capitalAndInterestAmountParse + interestOnlyAmountParse))
                    {
                        Utils.AddToHash(results, prefix + "SecuredLoan", "FAF0017");
                        Utils.AddToHash(results, prefix + "CapitalAndInterestAmount", "FAF0017");
                        Utils.AddToHash(results, prefix + "InterestOnlyAmount", "FAF0017");
                    }

                    // The same minimum applies to each part on its own; with a minimum of 25000, a
                    // 140000/10000 split flags only InterestOnlyAmount with RESI007 and "25000".
                    int partPartMinimumCapInterestSecured = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(
                        "RESI_MIN_SECURED_PART_AND_PART_AMOUNT");

                    if (capitalAndInterestAmountParse < partPartMinimumCapInterestSecured)
                    {
                        Utils.AddToHash(results, prefix + "CapitalAndInterestAmount", new[] {"RESI007", partPartMinimumCapInterestSecured.ToString()});
                    }

                    if (interestOnlyAmountParse < partPartMinimumCapInterestSecured)
                    {
                        Utils.AddToHash(results, prefix + "InterestOnlyAmount", new[] { "RESI007", partPartMinimumCapInterestSecured.ToString() });
                    }
                }
            }

            // The secured-amount limits and LTV checks run only when this conversion reports
            // success; mortgageAmount, as this call leaves it, is also used later in the
            // combined-total checks.
            if (Utils.ConvertToInt(securedLoan, 0, out mortgageAmount))
            {
                if (!isBuyToLet) //only run the secured loan amount limits if we are not buy to let
                {
                    if (mortgageAmount < minMortgageAmount)
                    {
                        // Limits are formatted with "n0", which adds group separators under the
                        // current culture, e.g. 25000 becomes "25,000" under an English culture.
                        Utils.AddToHash(results, prefix + "SecuredLoan", new[] {"AIP0015",minMortgageAmount.ToString("n0")});
                    }

                    if (mortgageAmount > maxMortgageAmount)
                    {
                        var errorMessage = "AIP0018";
                        // Above the maximum, a self-certified case ("1") is reported with a
                        // different message code but the same limit.
                        if (SelfCertified == "1")
                        {
                             errorMessage = "SUBPRIMEDIP007";
                        }
                        Utils.AddToHash(results, prefix + "SecuredLoan", new[] { errorMessage, maxMortgageAmount.ToString("n0") });
                    }
                }

                // The factory receives this instance and may return null, in which case no LTV
                // check happens; the checks also need a repayment method that parsed.
                var ltvValidator = LtvValidatorFactory.CreateLtvValidator(this);

                if (ltvValidator != null && repm.HasValue)
                {
                    // Part and part gets two checks: overall LTV reported as AIP0019 with MaxLtv,
                    // and interest-only LTV reported as E0129 with MaxInterestOnlyLtv. Each is
                    // recorded on both the amount field and HomePurchasePrice.
                    if (repm.Value.Equals(DorraBex.Offline.Forms.Shared.Model.RepaymentMethod.PartAndPart))
                    {
                        if (!ltvValidator.ValidLtv(this))
                        {
                            Utils.AddToHash(results, prefix + "SecuredLoan", new[] { "AIP0019", ltvValidator.MaxLtv.ToString() });
                            Utils.AddToHash(results, prefix + "HomePurchasePrice", new[] { "AIP0019", ltvValidator.MaxLtv.ToString() });
                        }

                        if (!ltvValidator.ValidInterestOnlyLtv(this))
                        {
                            Utils.AddToHash(results, prefix + "InterestOnlyAmount", new[] { "E0129", ltvValidator.MaxInterestOnlyLtv.ToString() });
                            Utils.AddToHash(results, prefix + "HomePurchasePrice", new[] { "E0129", ltvValidator.MaxInterestOnlyLtv.ToString() });
                        }
                    }
                    else
                    {
                        if (!ltvValidator.ValidLtv(this))
                        {
                            // For other methods only the overall LTV is checked; the code is
                            // AIP0019 for interest-only repayment and E0129 for any other method,
                            // always with MaxLtv as the parameter.
                            string e0129OrAip0019 = repm.Value.Equals(DorraBex.Offline.Forms.Shared.Model.RepaymentMethod.InterestOnly) ? "AIP0019" : "E0129";
                            Utils.AddToHash(results, prefix + "SecuredLoan", new[] { e0129OrAip0019, ltvValidator.MaxLtv.ToString() });
                            Utils.AddToHash(results, prefix + "HomePurchasePrice", new[] { e0129OrAip0019, ltvValidator.MaxLtv.ToString() });
                        }
                    }
                }

            }
            // The unsecured amount defaults to 0, and it is added to mortgageAmount below even for
            // buy-to-let, although only non-buy-to-let paths use that total.
            int usAmount = Utils.ConvertToInt(unsecuredAmount, 0);
            if (!isBuyToLet) //only run the unsecured loan part of the validation if we are not buy to let
            {
                // The integer parameter is widened to float, so the "n0" formatting below works on
                // a float value.
                float maxUnsecuredLoanAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.RESI_MAX_UNSECURED_LOAN);
                // Amounts from 1 to 999 are rejected as too small (AIP0020) unless the case allows
                // unsecured borrowing and the product isn't "6"; for product "6" the rule applies
                // whatever AllowsUnsecured says. The cap checks in the else branch run only when
                // this rule is not hit, so an amount of 500 gets AIP0020 and nothing else from
                // this block.
                if (usAmount > 0 && usAmount < 1000 && (!AllowsUnsecured || productType == "6"))
                {
                    Utils.AddToHash(results, prefix + "UnsecuredAmount", "AIP0020");
                }
                else
                {
                    // Product "6" is capped by the RESI_MAX_UNSECURED_LOAN parameter; product "4"
                    // rejects any positive unsecured amount unless AllowsUnsecured is set.
                    if (productType == "6")
                    {
                        if (usAmount > maxUnsecuredLoanAmount)
                        {
                            Utils.AddToHash(results, prefix + "UnsecuredAmount", new[] { "AIP0021", maxUnsecuredLoanAmount.ToString("n0") });
                        }
                        
                    }
                    else if(productType == "4" && !AllowsUnsecured && usAmount > 0)
                    {
                        Utils.AddToHash(results, prefix + "UnsecuredAmount", "AIP0023" );
                    }

                    // Unsecured borrowing may not exceed 30% of the purchase price: with 200000
                    // the limit is 60000.0, so 60000 passes and 60001 gets AIP0022; with no
                    // purchase price any positive amount fails.
                    if (usAmount > (homePrice * 0.3))
                    {
                        Utils.AddToHash(results, prefix + "UnsecuredAmount", "AIP0022");
                    }
                }

                // Product "6" requires a non-zero unsecured amount; blank or zero records AIP0036,
                // which can come on top of other codes for the same field.
                if (productType == "6")
                {
                    if ((xmlData.IsNullOrEmpty(unsecuredAmount) || usAmount == 0))
                    {
                        Utils.AddToHash(results, prefix + "UnsecuredAmount", "AIP0036");
                    }
                }

                // Secured plus unsecured must stay within the secured maximum: with a 500000
                // maximum, 480000 + 30000 = 510000 flags both fields with AIP0057. A zero
                // unsecured amount skips this, since the secured limit was already checked above.
                if (usAmount > 0 && (mortgageAmount + usAmount) > maxMortgageAmount)
                {
                    Utils.AddToHash(results, prefix + "SecuredLoan", new[] { "AIP0057", maxMortgageAmount.ToString("n0") });
                    Utils.AddToHash(results, prefix + "UnsecuredAmount", new[] { "AIP0057", maxMortgageAmount.ToString("n0") });
                }
            }

            if (!isBuyToLet)
            {
                // The interest-only minimum uses total borrowing, e.g. 90000 secured + 15000
                // unsecured = 105000 compared with INTEREST_ONLY_MIN_VALUE.
                int loanAmount = mortgageAmount + usAmount;

                // This tests the raw string code rather than the parsed enum, so exactly "1" and
                // "3" trigger these minimums.
                if (repaymentMethod == "1" || repaymentMethod == "3")
                //only run the interest only part of the validation if it is an interest only mortgage
                {
                    int ioMinimumValue = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("INTEREST_ONLY_MIN_VALUE");
                    if (loanAmount < ioMinimumValue)
                    {
                        Utils.AddToHash(results, prefix + "SecuredLoan", new[] { "RESI009", ioMinimumValue.ToString() });
                    }

                    int ioPPMinimumValue = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("INTEREST_ONLY_PURCHASE_PRICE_MIN_VALUE");
                    if (homePrice < ioPPMinimumValue)
                    {
                        Utils.AddToHash(results, prefix + "HomePurchasePrice", new[] { "RESI010", ioPPMinimumValue.ToString() });
                    }
                }
            }

            // Discount OLH cost check
            if (!isBuyToLet && Utils.ConvertToInt(rtbDiscount) > homePrice)
            {
                // The discount is converted with the single-argument ConvertToInt and flagged when
                // it exceeds the purchase price, which is 0 if the price was missing.
                Utils.AddToHash(results, prefix + "RTBDiscount", "AIP0050");
            }

            // The term is compared in years against limits stored in months.
            int loanTerm = Utils.ConvertToInt(termOfLoan, 0);

            //Term Of Loan
            if (isBuyToLet)
            {
                // The division is integer division done before the value becomes a double, so any
                // fraction is dropped: 305 months gives 25, and a 25-year term then passes a
                // 305-month maximum.
                double maximumTerm = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_TERM_MONTHS") / 12;
                double minimumTerm = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_TERM_MONTHS") / 12;
                if (loanTerm < minimumTerm)
                {
                    Utils.AddToHash(results, prefix + "TermOfLoan", new[] { "BTLDIP029" ,minimumTerm.ToString()});
                }

                if (loanTerm > maximumTerm)
                {
                    Utils.AddToHash(results, prefix + "TermOfLoan", new[] { "BTLDIP030", maximumTerm.ToString() });
                }

            }
            else
            {
                // Residential limits come from the RESI parameters but are reported with the same
                // BTLDIP029/BTLDIP030 codes as buy-to-let.
                double maximumTerm = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_SECURED_TERM_MONTHS") / 12;
                double minimumTerm = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_SECURED_TERM_MONTHS") / 12;
                if (loanTerm < minimumTerm)
                {
                    Utils.AddToHash(results, prefix + "TermOfLoan", new[] { "BTLDIP029", minimumTerm.ToString() });
                }

                if (loanTerm > maximumTerm)
                {
                    Utils.AddToHash(results, prefix + "TermOfLoan", new[] { "BTLDIP030", maximumTerm.ToString() });
                }

            }

            // The Generic qualifier is needed because this class's AdditionalBorrowing property
            // would otherwise be found first by name lookup; the values passed are the two amount
            // strings, not that list.
            Generic.AdditionalBorrowing.ValidateAdditionalBorrowing(results,prefix,AdditionalBorrowingAmount,AdditionalExplainedAmount);

            if (!isBuyToLet)
            {
                // Interest-only repayment ("1" or "3") combined with purpose of loan "2" is
                // disallowed and reported on RepaymentMethod as RESI011 with no parameter.
                if (RepaymentMethod == "1" || RepaymentMethod == "3")
                //only run the interest only part of the validation if it is an interest only mortgage
                {
                    if (PurposeOfLoan == "2")
                    {
                        Utils.AddToHash(results, prefix + "RepaymentMethod", new[] { "RESI011" });
                    }
                }

            }
        }
 

        /// <summary>
        /// Base-class entry point; the empty prefix makes the result keys the bare field names,
        /// e.g. "SecuredLoan".
        /// </summary>
        public override void Validate(Hashtable result, XmlNode refData)
        {
            this.Validate(result, refData, String.Empty);
        }


		#endregion

		#region Helper Validate Methods

		#endregion        
		#region public getter/setter for private fields

        /// <summary>
        /// These three are auto-properties with no backing field and the constructor doesn't set
        /// them, so they stay null until assigned.
        /// </summary>
        public ArrayList AdditionalBorrowing { get; set; }
        public string AdditionalBorrowingAmount { get; set; }
        public string AdditionalExplainedAmount { get; set; }


        [ValidatorType(typeof(DepositValidator))]
        public ArrayList DepositDetails
        {
            get { return depositDetails; }
            set { depositDetails = value; }
        }

        
        public string LoanType
        {
            get { return loanType; }
            set { loanType = value; }
        }

        public string ProductType
        {
            get { return productType; }
            set { productType = value; }
        }

        public string SecuredLoan
        {
            get { return securedLoan; }
            set { securedLoan = value; }
        }

        public string CapitalAndInterestAmount
        {
            get { return capitalAndInterestAmount; }
            set { capitalAndInterestAmount = value; }
        }

        public string InterestOnlyAmount
        {
            get { return interestOnlyAmount; }
            set { interestOnlyAmount = value; }
        }

        public string UnsecuredAmount
        {
            get { return unsecuredAmount; }
            set { unsecuredAmount = value; }
        }

        public string HomePurchasePrice
        {
            get { return homePurchasePrice; }
            set { homePurchasePrice = value; }
        }

        public string LandPurchasePrice { get; set; }
        public string BuildCost { get; set; }

        public string PurposeOfLoan
        {
            get { return purposeOfLoan; }
            set { purposeOfLoan = value; }
        }

        public string TermOfLoan
        {
            get { return termOfLoan; }
            set { termOfLoan = value; }
        }

        public string PropertyDetailsAvailable
        {
            get { return propertyDetailsAvailable; }
            set { propertyDetailsAvailable = value; }
        }

        public string PropertyType
        {
            get { return propertyType; }
            set { propertyType = value; }
        }

        public string PropertyDescription
        {
            get { return propertyDescription; }
            set { propertyDescription = value; }
        }

        public string NumberStoreysLevels
        {
            get { return numberStoreysLevels; }
            set { numberStoreysLevels = value; }
        }

        public string PropertyNearBusinessPremises
        {
            get { return propertyNearBusinessPremises; }
            set { propertyNearBusinessPremises = value; }
        }

        public string Tenure
        {
            get { return tenure; }
            set { tenure = value; }
        }

        public string RemainingTerm
        {
            get { return remainingTerm; }
            set { remainingTerm = value; }
        }

        public string NumberOfBedrooms
        {
            get { return numberOfBedrooms; }
            set { numberOfBedrooms = value; }
        }

        public string Structure
        {
            get { return structure; }
            set { structure = value; }
        }

        [ValidatorType(typeof(AddressValidator))]
        public AddressValidator PropertyAddress
        {
            get { return propertyAddress; }
            set { propertyAddress = value; }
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

        public string SelfOccupy
        {
            get { return selfOccupy; }
            set { selfOccupy = value; }
        }

        public string SharedOwnership
        {
            get { return sharedOwnership; }
            set { sharedOwnership = value; }
        }

        public string ExLocalAuthority
        {
            get { return exLocalAuthority; }
            set { exLocalAuthority = value; }
        }

        public string NewBuild
        {
            get { return newBuild; }
            set { newBuild = value; }
        }

        public string TypeOfProduct
        {
            get { return typeOfProduct; }
            set { typeOfProduct = value; }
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

        public string BuildersDeposit
        {
            get { return buildersDeposit; }
            set { buildersDeposit = value; }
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
        /// Setting this switches off the residential amount, unsecured, interest-only and RTB
        /// checks and switches the term limits to the BTL parameters.
        /// </summary>
        public bool IsBuyToLet
        {
            get { return isBuyToLet; }
            set { isBuyToLet = value; }
        }

        public string IsSharedOwnership
        {
            get { return isSharedOwnership; }
            set { isSharedOwnership = value; }
        }

        public string IsCustomBuild { get; set; }

        /// <summary>
        /// Internal accessors, so the applicant ages can only be set or read from code in this
        /// assembly.
        /// </summary>
        internal int YoungestAppAge
        {
            get { return youngestAppAge; }
            set { youngestAppAge = value; }
        }

        internal int OldestAppAge
        {
            get { return oldestAppAge; }
            set { oldestAppAge = value; }
        }

        public string RTBDiscount
        {
            get { return rtbDiscount; }
            set { rtbDiscount = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Validate reads this both as a raw "1"/"3" code and, when non-empty, parsed into the
        /// RepaymentMethod enum.
        /// </summary>
        public string RepaymentMethod
        {
            get { return repaymentMethod; }
            set { repaymentMethod = value; }
        }

        public string SelfCertified
        {
            get
            {
                return selfCertified;
            }
            set
            {
                selfCertified = value;
            }
        }

        public string IsRedeeming
        {
            get { return isRedeeming;}
            set { isRedeeming = value; }
        }

        /// <summary>
        /// Allowing unsecured borrowing lifts the 1–999 minimum for products other than "6" and
        /// lifts the ban on unsecured amounts for product "4".
        /// </summary>
        public bool AllowsUnsecured
        {
            get { return allowsUnsecured; }
            set { allowsUnsecured = value; }
        }

        /// <summary>
        /// These auto-properties have no backing field and stay null until set; Validate does not
        /// read them.
        /// </summary>
        public string IsPrimaryResidence { get; set; }

        public string IsLeaseBasedOnPost2010HCA { get; set; }

        public string PurchasePercentage { get; set; }

        public string PurchasePricePortion { get; set; }
        public string MortgageAmountRequired { get; set; }
        public string AnnualGroundRent { get; set; }
        public string AnnualServiceCharges { get; set; }
        public string PropertyIn { get; set; }
        
		#endregion
    }
}
