/*
 * Validates a loan illustration request whose inputs arrive as string properties. It compares them
 * with limits read from ReferenceDataManager system parameters, the ProductManager catalogue,
 * SystemTokenStore tokens and the refData XML. Validate makes one pass in a fixed order: it
 * derives isBtl and isRemortgage, checks each applicant's age, decides whether the product is in
 * the Together range, then checks completion date, terms, purchase price, secured and unsecured
 * amounts, LTV and EIM ceilings. Each failure goes into the results Hashtable through
 * Utils.AddToHash under a field path, with an error code and sometimes limit values. Properties
 * must be set before Validate runs, and flag inputs count as true only when they equal "1".
 */
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.Validation.Generic;
using DorraBex.Utilities.Logging;
using DorraBex.Products;
using System.Collections;
using System.Xml;
using System;
using DorraBex.Offline.Storage.Configuration;


namespace DorraBex.Offline.Validation.KFIValidation
{
    /// <summary>
    /// Holds the illustration inputs as raw strings so that Validate can parse each one itself and
    /// decide per check what an empty or unparsable value means. isBtl and isRemortgage are derived
    /// inside Validate rather than assigned. productGroup is also overwritten there whenever a
    /// product lookup succeeds.
    /// </summary>
    [Serializable]
    public class KFIValidator : Validator
    {
        /// <summary>
        /// Compared with "2" at the start of Validate to set isBtl, which then selects the BTL or
        /// RESI parameter names used by almost every later check.
        /// </summary>
        private string illustrationType;
        private string loanType;
        /// <summary>
        /// Has no setter. It stays false until Validate runs, and afterwards IsBtl reports the
        /// result of the latest run.
        /// </summary>
        private bool isBtl;
        /// <summary>
        /// Set in Validate when loanType equals "2". It chooses the REMORTGAGE or NEW_LOAN
        /// secured-amount parameters for both BTL and residential cases.
        /// </summary>
        private bool isRemortgage;
        private string firstTimeBuyer;
        private string guarantor;
        private string purchasePrice;
        private string valuationType;
        private string youngestAge;
        private string countryOfProperty;
        private string directValuation;
        private string selfCertified;
        private string completedOnline;
        private string estimatedCompletion;
        private string unsecuredLoanTerm;
        private string unsecuredLoan;
        private string securedLoanTerm;
        private string totalSecuredLoan;
        private string interestOnly;
        private string capitalAndInterest;
        private string securedLoanAmount;
        /// <summary>
        /// Validate branches on "1", "2" and "3". Method "3" routes LTV and total-loan errors to
        /// TotalSecuredLoan and InterestOnly, "2" picks AIP0019 for a failed LTV, and "1" or "3"
        /// enable the interest-only minimum checks.
        /// </summary>
        private string repaymentMethod;
        private string maxEIMSecuredLoanAmount;
        private string maxEIMUnsecuredLoanAmount;
        /// <summary>
        /// Turned into allowsUnsecuredBool in Validate. Only "1" yields true, and null or empty
        /// input leaves it false.
        /// </summary>
        private string allowsUnsecured;
        private string existingUnsecuredLoan;
        /// <summary>
        /// Parsed as months and rounded to whole years in Validate. The result is the ceiling for a
        /// ported unsecured term.
        /// </summary>
        private string originalUnsecuredLoanTerm;
        private string isPorting;
        private string isRedeeming;
        private string existingProductType;
        private string buyingProperty;
        private string sheltered;
        private string nursing;
        private string completed_Online;
        private string mortgageType;
        private string mortgageTypeHERM;
        private string monthlyIncome;
        private string lumpSumAmount;
        private string maxLumpSumLeft;
        private string maxCashReleaseLeft;
        private string valuationTypeHerm;
        private string purchasePriceHerm;
        private string youngestAgeHerm;
        private string countryOfPropertyHerm;
        private string cashReleaseAmount;
        private string initialLumpSumRequired;
        private string network;
        /// <summary>
        /// When non-empty and not the literal "{null}", it is looked up through ProductManager to
        /// set productGroup and to decide whether the product is in the Together range.
        /// </summary>
        private string schemeCode;
        private string productName;
        /// <summary>
        /// Validate overwrites this with the found product's GroupName, so a value set through
        /// ProductGroup does not survive a successful lookup.
        /// </summary>
        private string productGroup;
        private string loanTerm;
        private string useRemortgageService;
        private string valuationCommissionFee;
        private string valuation;
        private string supplementaryValuation;
        private string application;
        private string arrangement;
        private string insurance;
        private string porting;
        private string title;
        private string valuationFee;
        private string supplementaryValuationFee;
        private string applicationFee;
        private string arrangementFee;
        private string insuranceFee;
        private string portingFee;
        /// <summary>
        /// Validate casts each element to KFIApplicantValidator, so an element of any other type
        /// throws InvalidCastException there.
        /// </summary>
        private ArrayList applicants;
        private string paymentProtection;
        private string repaymentVehicle;
        private string brokersFees;
        private string brokerFeeRefund;
        private string generalInsurance;
        private string annualBuildings;
        private string annualContents;
        private string procurationFee;
        private string nrBuildingsAndContents;
        private string natureOfAdvice;
        private string protectEquity;
        private string securedAmountAllowed;
        private string unsecuredAmountAllowed;
        private string totalBorrowingAllowed;

        /// <summary>
        /// Starts with an empty list so that Validate's loop over applicants.Count runs zero times
        /// instead of failing when no applicants were added.
        /// </summary>
        public KFIValidator()
        {
            applicants = new ArrayList();
        }

        /// <summary>
        /// Runs every check in sequence and appends to results instead of stopping at the first
        /// failure. refData is read only in the BTL unsecured branch. A product that is not found
        /// is logged and tolerated. Parse failures (float.Parse, Convert.ToInt32) and a Together
        /// case with no applicants throw to the caller.
        /// </summary>
        [CustomValidation]
        public override void Validate(Hashtable results, XmlNode refData)
        {
            // Filled only when ConvertToDate succeeds. The completion check needs that success
            // first, so the MinValue start is never compared.
            DateTime estCompletion = DateTime.MinValue;
            int unsecuredLoanTermInt = 0;
			// Only illustrationType "2" counts as BTL. Every other value, null included, is
			// handled as residential.
			isBtl = illustrationType == "2";
            isRemortgage = "2".Equals(loanType);
            Storage.FormIllustration.IFormIllustration fi = null;
            // The two ifs test opposite conditions, so exactly one illustration type, BtlKfi or
            // ResiKfi, is created to match isBtl.
            if (isBtl)
            {
                fi = new Storage.FormIllustration.Types.BtlKfi();
            }
            if (!isBtl)
            {
                fi = new Storage.FormIllustration.Types.ResiKfi();
            }
            int maxAge = 0;

            // Each applicant is checked against an inclusive age band. A failing applicant is
            // reported under its own index, so the third applicant produces the key
            // "Applicants[2].DOB".
            for (int i = 0; i < applicants.Count; i++)
            {
                KFIApplicantValidator kfiApplicantValidator = (KFIApplicantValidator)applicants[i];
                var applicantsAge = kfiApplicantValidator.getAge();
                maxAge = Math.Max(maxAge, applicantsAge);
                int minAge;
                int maxAllowedAge;
                string errorCode;

                if (isBtl)
                {
                    // The BTL band comes from BTL_MIN_APPLICANT_AGE and BTL_MAX_APPLICANT_AGE.
                    // Failures are coded BTL001 unless the primary-applicant rule below applies.
                    minAge = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_APPLICANT_AGE");
                    maxAllowedAge = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_APPLICANT_AGE");
                    errorCode = "BTL001";
                    // For the first applicant, Math.Max keeps the stricter of the general and
                    // primary minimum, and the code becomes BTL002. For example, a general minimum
                    // of 18 and a primary minimum of 21 give 21.
                    if (i == 0)
                    {
                        minAge = Math.Max(minAge, ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_PRIMARY_APPLICANT_AGE"));
                        errorCode = "BTL002";
                    }
                }
                else
                {
                    // The residential band uses the RESI parameters. A guarantor has the band
                    // narrowed from both sides, Math.Max on the minimum and Math.Min on the
                    // maximum, and is reported as RESI002 instead of RESI001.
                    minAge = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_APPLICANT_AGE");
                    maxAllowedAge = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_APPLICANT_AGE");
                    errorCode = "RESI001";
                    // An applicant counts as a guarantor only when its Guarantor value is exactly
                    // "1".
                    if (GetBoolFromString(kfiApplicantValidator.Guarantor))
                    {
                        minAge = Math.Max(minAge, ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_GUARANTOR_AGE"));
                        maxAllowedAge = Math.Min(maxAllowedAge, ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_GUARANTOR_AGE"));
                        errorCode = "RESI002";
                    }
                }

                // Ages equal to either bound pass. The error array carries the code, the minimum
                // and the maximum as message arguments.
                if (applicantsAge < minAge || applicantsAge > maxAllowedAge)
                {
                    Utils.AddToHash(results, $"Applicants[{i}].DOB", new[] { errorCode, minAge.ToString(), maxAllowedAge.ToString()  });
                }
            }


            // With no usable scheme code, this amount decides whether the case is treated as
            // Together. It is also reused later for the mandatory unsecured-term check.
            int unsecuredAmountInt = 0;
            Utils.ConvertToInt(unsecuredLoan, 0, out unsecuredAmountInt);
            bool togetherProduct = false;
            Product product = null;

            // The literal "{null}" is treated the same as a missing scheme code, so no lookup is
            // attempted.
            if (!string.IsNullOrEmpty(schemeCode) && schemeCode != "{null}")
            {
                
                try
                {
                    
                    // If the lookup throws ProductNotFoundException, product stays null and
                    // togetherProduct stays false. Other exception types are not caught here.
                    product = ProductManager.Instance.GetProduct(schemeCode);
                    productGroup = product.GroupName;
                    // A product counts as Together only when its Range equals
                    // ProductRange.Together.
                    togetherProduct = product.Range.Equals(ProductRange.Together);
                }
                catch (ProductNotFoundException)
                {
                    Logging.Log.WarnFormat("The currently selected product '{0}' does not exist.", schemeCode);
                }
                
            }
            else if (unsecuredAmountInt > 0)
            {
                // Any positive unsecured amount makes the case Together when no scheme code was
                // given. A scheme code whose product is not found does not reach this branch.
                togetherProduct = true;
            }

            // When no product was resolved and the case is porting, the existing product type
            // decides instead and overrides the value set above. ExistingProductType must be
            // non-null here because Equals is called on it.
            if (product == null && GetBoolFromString(IsPorting))
            {
                togetherProduct = ExistingProductType.Equals("Together");
            }

            // Together checks read applicants[0] directly, so at least one applicant must be
            // present or the indexing throws ArgumentOutOfRangeException.
            if (togetherProduct)
            {
                // A Together case needs an unsecured amount, so a null or empty value is reported
                // as E0001.
                if (unsecuredLoan == null || unsecuredLoan.Length == 0)
                    Utils.AddToHash(results, "UnsecuredLoan", "E0001");

                int togetherMinAge = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_TOGETHER_APPLICANT_AGE");
                var firstApplicant = (KFIApplicantValidator)applicants[0];
                int firstApplicantAge = firstApplicant.getAge();
                // An underage first applicant is reported twice, against Product and against the
                // applicant's DOB, with the Together minimum age as the message argument.
                if (firstApplicantAge < togetherMinAge)
                {
                    Utils.AddToHash(results, "Product", new[] { "AIP0043", togetherMinAge.ToString() });
                    Utils.AddToHash(results, "Applicants[0].DOB", new[] { "AIP0043", togetherMinAge.ToString() });
                }
                if (applicants.Count > 1)
                {
                    var secondApplicant = (KFIApplicantValidator)applicants[1];
                    // A Together product rejects a second applicant whose Guarantor is "1",
                    // reporting AIP0042 against Product.
                    if (secondApplicant.Guarantor == "1")
                    {
                        Utils.AddToHash(results, "Product", "AIP0042");
                    }
                    var secondApplicantAge = secondApplicant.getAge();
                    // AIP0046 is raised on the second applicant only when the first is under the
                    // Together minimum and the second meets it.
                    if (firstApplicantAge < togetherMinAge && secondApplicantAge >= togetherMinAge)
                    {
                        Utils.AddToHash(results, "Applicants[1].DOB", "AIP0046");
                    }
                }
            }

            // Only a non-empty date that parses is checked. The limit is the first day of the
            // month three months ahead when today is on or before the 15th, otherwise four months
            // ahead.
            if (EstimatedCompletion != string.Empty && Utils.ConvertToDate(EstimatedCompletion, out estCompletion))
            {
                if (DateTime.Now.Day <= 15)
                {
                    // Example: on the 10th of month m the limit is the 1st of month m+3, and any
                    // later completion raises KFI0027. On the 16th the limit becomes the 1st of
                    // month m+4 and the code is KFI0011. A completion exactly on that 1st passes
                    // because the comparison is strict.
                    DateTime threeMonths = new DateTime(DateTime.Now.AddMonths(3).Year, DateTime.Now.AddMonths(3).Month, 1);
                    if (estCompletion > threeMonths)
                        Utils.AddToHash(results, "EstimatedCompletion", "KFI0027");
                }
                else
                {
                    DateTime fourMonths = new DateTime(DateTime.Now.AddMonths(4).Year, DateTime.Now.AddMonths(4).Month, 1);
                    if (estCompletion > fourMonths)
                        Utils.AddToHash(results, "EstimatedCompletion", "KFI0011");
                }
            }

            // Term limits are stored in months and divided by 12 with integer division before
            // being held here, so 305 months becomes 25. SecuredLoanTerm is therefore compared
            // against whole years.
            double minAllowedTermPermitted;
            int maxAllowedTermPermitted;
            string securedTermErrorCode;
            if (isBtl)
            {
                minAllowedTermPermitted = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_TERM_MONTHS") / 12;
                maxAllowedTermPermitted = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_TERM_MONTHS") / 12;
                securedTermErrorCode = "BTLDIP030";
            }
            else
            {
                minAllowedTermPermitted = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_SECURED_TERM_MONTHS") / 12;
                maxAllowedTermPermitted = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_SECURED_TERM_MONTHS") / 12;
                securedTermErrorCode = "BTLDIP030";
            }

            int securedTermInt = 0;
            // A secured term that does not parse skips both range checks. The maximum and minimum
            // are tested separately and use different codes.
            if (Utils.ConvertToInt(SecuredLoanTerm, 0, out securedTermInt))
            {
                if (securedTermInt > maxAllowedTermPermitted)
                {
                    Utils.AddToHash(results, "SecuredLoanTerm", new[] { securedTermErrorCode, maxAllowedTermPermitted.ToString() });
                }
                if(securedTermInt < minAllowedTermPermitted)
                {
                    Utils.AddToHash(results, "SecuredLoanTerm", new[] { "KFI0013", minAllowedTermPermitted.ToString() });
                }
            }

            // unsecuredTermSet records whether the term parsed at all. The range checks below
            // depend on it, regardless of whether any unsecured amount was entered.
            bool unsecuredTermSet = Utils.ConvertToInt(UnsecuredLoanTerm, 0, out unsecuredLoanTermInt);
            bool allowsUnsecuredBool = false;
            // The original unsecured term is in months and is rounded to the nearest year.
            // Math.Round on a decimal rounds halves to even, so 150 months (12.5) gives 12 and 138
            // months (11.5) also gives 12.
            int UnsecuredLoanTermYears = Utils.ConvertToInt(OriginalUnsecuredLoanTerm, 0);
            decimal actualYears = UnsecuredLoanTermYears / 12M;
            UnsecuredLoanTermYears = (int)Math.Round(actualYears);

            if (AllowsUnsecured != null && AllowsUnsecured.Length > 0)
            {
                allowsUnsecuredBool = AllowsUnsecured == "1";
            }

            // Any positive unsecured amount marks the term field with MANDATORY_OVERRIDE. A term
            // that converts to 0 also adds KFI0020.
            if (unsecuredAmountInt > 0)
            {
                Utils.AddToHash(results, "UnsecuredLoanTerm", "MANDATORY_OVERRIDE");

                if (unsecuredLoanTermInt == 0)
                {
                    Utils.AddToHash(results, "UnsecuredLoanTerm", "KFI0020");    
                }
                
            }
            // The allowed term depends on the case. Together allows 3 to 35 inclusive.
            // Non-Together redeeming cases allow 3 to 25. Other non-Together cases are limited
            // only when porting with unsecured lending allowed.
            if (unsecuredTermSet)
            {
                if (togetherProduct)
                {
                    if (unsecuredLoanTermInt > 35)
                        Utils.AddToHash(results, "UnsecuredLoanTerm", "KFI0015");
                    if (unsecuredLoanTermInt < 3)
                        Utils.AddToHash(results, "UnsecuredLoanTerm", "KFI0017");
                }
                else
                {
                    if (!GetBoolFromString(IsRedeeming))
                    {
                        // Applies only when unsecured lending is allowed and the case is porting.
                        // For example, an original term of 150 months rounds to 12, so a requested
                        // 13 raises KFI0049.
                        if (allowsUnsecuredBool && GetBoolFromString(IsPorting))
                        {
                            // Porting of unsecured loan cannot go to years(term)
                            if (unsecuredLoanTermInt > UnsecuredLoanTermYears)
                            {
                                Utils.AddToHash(results, "UnsecuredLoanTerm", "KFI0049");
                            }
                        }
                    }
                    else
                    {
                        if (unsecuredLoanTermInt > 25)
                        {
                            Utils.AddToHash(results, "UnsecuredLoanTerm", "KFI0016");
                        }
                        if (unsecuredLoanTermInt < 3)
                        {
                            Utils.AddToHash(results, "UnsecuredLoanTerm", "KFI0019");
                        }
                    }
                }
            }

            int purchasePriceInt = 0;
            // purchasePriceInt feeds the BTL minimum value check, both LTV checks (run only when
            // it is positive), the residential unsecured ratio and the BTL unsecured scheme limit.
            Utils.ConvertToInt(PurchasePrice, 0, out purchasePriceInt);
            if (isBtl)
            {
                // The minimum comes from BTL_MIN_PROPERTY_VALUE. "N0" formats it with group
                // separators for the message argument.
                int minPropertyValue = isBtl ? ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_PROPERTY_VALUE") : 60000;
                if (purchasePriceInt < minPropertyValue)
                {
                    Utils.AddToHash(results, "PurchasePrice", new[] { "KFI0034" , minPropertyValue.ToString("N0")});
                }
            }

            // Residential bounds are read first and replaced when isBtl is set. In both cases
            // isRemortgage chooses between the REMORTGAGE and NEW_LOAN parameters.
            int minSecuredAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(isRemortgage ? "RESI_MIN_REMORTGAGE_SECURED_LOAN_AMOUNT" : "RESI_MIN_NEW_LOAN_SECURED_LOAN_AMOUNT");
            int maxSecuredAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(isRemortgage ? "RESI_MAX_REMORTGAGE_SECURED_LOAN_AMOUNT" : "RESI_MAX_NEW_LOAN_SECURED_LOAN_AMOUNT");

            if (isBtl)
            {
                minSecuredAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(isRemortgage ? "BTL_MIN_REMORTGAGE_SECURED_LOAN_AMOUNT" : "BTL_MIN_NEW_LOAN_SECURED_LOAN_AMOUNT");
                maxSecuredAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(isRemortgage ? "BTL_MAX_REMORTGAGE_SECURED_LOAN_AMOUNT" : "BTL_MAX_NEW_LOAN_SECURED_LOAN_AMOUNT");
            }


            int securedLoanAmountInt = 0;
            // All secured-amount checks, the LTV checks included, are skipped when
            // SecuredLoanAmount does not parse.
            if (Utils.ConvertToInt(SecuredLoanAmount, 0, out securedLoanAmountInt))
            {
                if (securedLoanAmountInt < minSecuredAmount)
                {
                    Utils.AddToHash(results, "SecuredLoanAmount", new[] { "AIP0015", minSecuredAmount.ToString("n0")});
                }
                if (securedLoanAmountInt > maxSecuredAmount)
                {
                    string maxSecuredLoanError = "AIP0018";
                    // For a self-certified case ("1"), an amount over the maximum is reported as
                    // SUBPRIMEDIP007 instead of AIP0018, with the same limit argument.
                    if (SelfCertified == "1")
                    {
                        maxSecuredLoanError = "SUBPRIMEDIP007";
                    }
                    Utils.AddToHash(results, "SecuredLoanAmount", new[] { maxSecuredLoanError, maxSecuredAmount.ToString("n0") });
                }
                // Inside this block the local copy shadows the field of the same name. For
                // residential cases a non-empty value goes through float.Parse, which throws on
                // non-numeric text.
                string maxEIMSecuredLoanAmount = MaxEIMSecuredLoanAmount;
                if (!isBtl && !string.IsNullOrEmpty(maxEIMSecuredLoanAmount) && securedLoanAmountInt > float.Parse(maxEIMSecuredLoanAmount))
                {
                    Utils.AddToHash(results, "SecuredLoanAmount", "AIP0048");
                }

                // LTV checks need a positive price. The factory may return null, and then no LTV
                // error is produced here.
                if (purchasePriceInt > 0)
                {
                    LtvValidator ltvValidator = LtvValidatorFactory.CreateLtvValidator(this);
                    if (ltvValidator != null)
                    {
						// For repayment methods other than "3", a single overall LTV check runs.
						// Its message is KFI0024 for shared ownership, otherwise AIP0019 for
						// method "2" or BTL, otherwise E0129, and each carries MaxLtv.
						if (repaymentMethod != "3")
                        {
                            
                            if (!ltvValidator.ValidLtv(this))
                            {
                                string messageCode;
                                if (IsSharedOwnership == "1")
                                {
                                    messageCode = "KFI0024";
                                }
                                else if (repaymentMethod == "2" || isBtl)
                                {
                                    messageCode = "AIP0019";
                                }
                                else
                                {
                                    messageCode = "E0129";
                                }
                                Utils.AddToHash(results, "SecuredLoanAmount", new[] { messageCode, ltvValidator.MaxLtv.ToString() });
                            }
                        }
                        else
                        {
                            // Method "3" checks the overall LTV against TotalSecuredLoan and,
                            // separately, the interest-only LTV against InterestOnly, so both
                            // errors can appear together.
                            if (!ltvValidator.ValidLtv(this))
                            {
                                Utils.AddToHash(results, "TotalSecuredLoan", new[] { "AIP0019", ltvValidator.MaxLtv.ToString() });
                            }
                            if (!ltvValidator.ValidInterestOnlyLtv(this))
                            {
                                Utils.AddToHash(results, "InterestOnly", new[] { "E0129", ltvValidator.MaxInterestOnlyLtv.ToString() });
                            }
                        }
                    }
                }
            }

            int unsecuredLoanInt = 0;
            int resiUnsecuredLoanInt = 0;
            // The whole unsecured block runs only if UnsecuredLoan converts. Inside it, the
            // residential branch converts the value again into the same variable and the BTL
            // branch converts it into unsecuredLoanInt.
            if (Utils.ConvertToInt(UnsecuredLoan, out resiUnsecuredLoanInt))
            {
                if (!isBtl )
                {
                    //RESIDENTIAL
                    int maxUnsecuredLoanAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.RESI_MAX_UNSECURED_LOAN);
                    // The unsecured term limits are months divided by 12 with integer division.
                    // They are then compared against the entered term as years.
                    int minUnsecuredLoanAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_UNSECURED_AMOUNT");
                    double maxUnsecuredLoanTermAllowed = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_UNSECURED_TERM_MONTHS") / 12;
                    double minUnsecuredLoanTermAllowed = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_UNSECURED_TERM_MONTHS") / 12;
                    int maxLtvPercentage = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_UNSECURED_LTV_PERCENTAGE");
                    if (Utils.ConvertToInt(UnsecuredLoan, 0, out resiUnsecuredLoanInt))
                    {
                        // The amount must lie in the inclusive band from RESI_MIN_UNSECURED_AMOUNT
                        // to RESI_MAX_UNSECURED_LOAN. A failure is reported once, with both bounds
                        // as arguments.
                        if (resiUnsecuredLoanInt < minUnsecuredLoanAmount || resiUnsecuredLoanInt > maxUnsecuredLoanAmount)
                        {
                            Utils.AddToHash(results, "UnsecuredLoan", new[] { "RESI003", minUnsecuredLoanAmount.ToString(), maxUnsecuredLoanAmount.ToString() });
                        }
                        // The ratio divides the price by the unsecured amount in integer
                        // arithmetic and then multiplies by 100. For example, 200000 and 20000
                        // give 10 * 100 = 1000, which is compared with
                        // RESI_MAX_UNSECURED_LTV_PERCENTAGE. The positive guard prevents division
                        // by zero.
                        if (resiUnsecuredLoanInt > 0 && ((purchasePriceInt / resiUnsecuredLoanInt) * 100) > maxLtvPercentage)
                        {
                            Utils.AddToHash(results, "UnsecuredLoan", new[] { "RESI005", maxLtvPercentage.ToString() });
                        }
                    }
                    // Errors go under the key "UnsecuredTerm". A term that does not parse is not
                    // range-checked here.
                    if (Utils.ConvertToInt(UnsecuredLoanTerm, 0, out unsecuredLoanTermInt) && (unsecuredLoanTermInt < minUnsecuredLoanTermAllowed || unsecuredLoanTermInt > maxUnsecuredLoanTermAllowed))
                    {
                        Utils.AddToHash(results, "UnsecuredTerm", new[] { "RESI004", minUnsecuredLoanTermAllowed.ToString(), maxUnsecuredLoanTermAllowed.ToString() });
                    }
                }
                else
                {
                    if (Utils.ConvertToInt(UnsecuredLoan, 0, out unsecuredLoanInt))
                    {
                        // refData must contain a product_filter_rules entry for product id 4 with
                        // a max_pc attribute. A missing node or attribute throws
                        // NullReferenceException on the next lines.
                        XmlNode filterRulesNode = refData.SelectSingleNode("/referencedata/system_parameters/product_filter_rules/product[@id='4']/unsecured_loan");
                        // The effective limit is the lower of RESI_MAX_UNSECURED_LOAN and max_pc
                        // percent of the price. For example, a price of 200000 with max_pc 10
                        // gives 20000, which replaces any larger system limit.
                        float unsecuredLoanLimit = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.RESI_MAX_UNSECURED_LOAN);
                        float max_pc = float.Parse(filterRulesNode.Attributes["max_pc"].Value);
                        float filterRuleUnsecuredSchemeLimit = (purchasePriceInt / 100f) * max_pc;
                        if (filterRuleUnsecuredSchemeLimit < unsecuredLoanLimit)
                        {
                            unsecuredLoanLimit = filterRuleUnsecuredSchemeLimit;
                        }
                        int existingUnsecuredAmount = 0;
                        // ExistingUnsecuredLoan counts as 0 when xmlData.IsNullOrEmpty reports it
                        // empty. Otherwise Convert.ToInt32 parses it and throws FormatException on
                        // non-numeric text.
                        if (!xmlData.IsNullOrEmpty(ExistingUnsecuredLoan))
                        {
                            existingUnsecuredAmount = Convert.ToInt32(ExistingUnsecuredLoan);
                        }

                        // Positive amounts below 1000 are rejected with KFI0022, except when
                        // unsecured lending is allowed on a non-Together product.
                        if (unsecuredLoanInt > 0 && unsecuredLoanInt < 1000)
                        {
                            if (!allowsUnsecuredBool || togetherProduct)
                            {
                                Utils.AddToHash(results, "UnsecuredLoan", "KFI0022");
                            }
                        }

                        // KFI0021 carries the effective limit as a float through ToString, so the
                        // message shows it without group separators.
                        if (unsecuredLoanInt > unsecuredLoanLimit)
                        {
                            Utils.AddToHash(results, "UnsecuredLoan", new[] { "KFI0021", unsecuredLoanLimit.ToString()});
                        }

                        // Skipped for redeeming cases. Otherwise the condition reduces to
                        // togetherProduct or allowsUnsecuredBool, and the new plus existing
                        // unsecured amount must stay within the effective limit. The message
                        // argument is the RESI_MAX_UNSECURED_LOAN value formatted with separators.
                        if (!GetBoolFromString(IsRedeeming))
                        {
                            if (togetherProduct || (allowsUnsecuredBool && !togetherProduct))
                            {
                                if (unsecuredLoanInt + existingUnsecuredAmount > unsecuredLoanLimit)
                                {
                                    Utils.AddToHash(results, "UnsecuredLoan", new[] { "KFI0050", ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.RESI_MAX_UNSECURED_LOAN).ToString("n0") });
                                }
                            }
                        }
                        // When porting with unsecured lending allowed on a non-Together product,
                        // the new unsecured amount may not exceed the existing one.
                        if (GetBoolFromString(isPorting) && allowsUnsecuredBool && !togetherProduct)
                        {
                            if (unsecuredLoanInt > 0 && unsecuredLoanInt > existingUnsecuredAmount)
                            {
                                Utils.AddToHash(results, "UnsecuredLoan", "KFI0048");
                            }
                        }

                        // The unsecured term may not exceed the secured term parsed earlier.
                        // KFI0018 is placed on both term fields.
                        if (unsecuredLoanInt > 0 && unsecuredLoanTermInt > 0 && unsecuredLoanTermInt > securedTermInt)
                        {
                            Utils.AddToHash(results, "UnsecuredLoanTerm", "KFI0018");
                            Utils.AddToHash(results, "SecuredLoanTerm", "KFI0018");
                        }
                    }
                    // Runs outside the parse check, but unsecuredLoanInt is positive only if it
                    // parsed. The secured plus unsecured total must stay within the BTL secured
                    // maximum. For example, 400000 plus 30000 against a 425000 maximum flags both
                    // fields with AIP0057.
                    if (unsecuredLoanInt > 0 && securedLoanAmountInt + unsecuredLoanInt > maxSecuredAmount)
                    {
                        Utils.AddToHash(results, "SecuredLoanAmount", new[] { "AIP0057", maxSecuredAmount.ToString("n0") });
                        Utils.AddToHash(results, "UnsecuredLoan", new[] { "AIP0057", maxSecuredAmount.ToString("n0")});
                    }
                }
            }

            if (!isBtl)
            {
                // Applies to residential part-and-part amounts. Each of InterestOnly and
                // CapitalAndInterest that parses must reach RESI_MIN_SECURED_PART_AND_PART_AMOUNT,
                // and an unparsable value is skipped.
                int minSplitLoanAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_SECURED_PART_AND_PART_AMOUNT");

                int interestOnlyInt;
                if (Utils.ConvertToInt(InterestOnly, out interestOnlyInt) && interestOnlyInt < minSplitLoanAmount)
                {
                    Utils.AddToHash(results, "InterestOnly", new[] { "RESI007", minSplitLoanAmount.ToString() });
                }

                int capitalAndInterestInt;
                if (Utils.ConvertToInt(CapitalAndInterest, out capitalAndInterestInt) && capitalAndInterestInt < minSplitLoanAmount)
                {
                    Utils.AddToHash(results, "CapitalAndInterest", new[] { "RESI007", minSplitLoanAmount.ToString() });
                }
            }

            // totalLoan feeds both the residential combined LTV check and the EIM ceiling below.
            int totalLoan = securedLoanAmountInt + unsecuredLoanInt;

            if (!isBtl && purchasePriceInt > 0 && totalLoan > 0)
            {
                LtvValidator ltvValidator = LtvValidatorFactory.CreateLtvValidator(this);
                int max_ltv = ltvValidator.GetMaxCombinedLtv(this);

                // Combined LTV is the total loan times 100 over the price, computed as a double
                // and compared with GetMaxCombinedLtv. For example, 180000 against 200000 gives
                // 90, which fails only if the maximum is below 90.
                if (((double)(totalLoan * 100) / purchasePriceInt) > max_ltv)
                {
                    // SetTotalLoanError chooses the secured field by repayment method and always
                    // flags UnsecuredLoan as well.
                    SetTotalLoanError(repaymentMethod, results, new[] { "KFI0024", max_ltv.ToString() });
                }
                
                // Methods "1" and "3" add a minimum total loan and a minimum purchase price read
                // from SystemTokenStore. They also reject a first-time buyer with loan type "1"
                // using RESI011.
                if (repaymentMethod == "1" || repaymentMethod == "3")
                {
                    int minValue = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("INTEREST_ONLY_MIN_VALUE", 0);
                    if (totalLoan < minValue)
                    {
                        SetTotalLoanError(repaymentMethod, results, new[] { "RESI009", minValue.ToString() });
                    }
                    int purchasePriceMinValue = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("INTEREST_ONLY_PURCHASE_PRICE_MIN_VALUE", 0);
                    if (purchasePriceInt < purchasePriceMinValue)
                    {
                        Utils.AddToHash(results, "PurchasePrice", new[] { "RESI010", purchasePriceMinValue.ToString() });
                    }
                    if (FirstTimeBuyer == "1" && LoanType == "1")
                    {
                        Utils.AddToHash(results, "RepaymentMethod", "RESI011");
                    }
                }
            }

            // EIM
            if (!isBtl && !string.IsNullOrEmpty(maxEIMSecuredLoanAmount) && !string.IsNullOrEmpty(maxEIMUnsecuredLoanAmount))
            {
                // The EIM total is the sum of both EIM maxima parsed with float.Parse. Above it,
                // both TotalSecuredLoan and SecuredLoanAmount get FAF0018 and the method returns.
                // Otherwise a secured amount above the EIM secured maximum alone gets FAF0018, in
                // addition to the AIP0048 raised earlier for the same excess.
                float maxTotaltLoanAmount = float.Parse(maxEIMUnsecuredLoanAmount) + float.Parse(maxEIMSecuredLoanAmount);
                if (totalLoan > maxTotaltLoanAmount)
                {
                    Utils.AddToHash(results, "TotalSecuredLoan", "FAF0018");
                    Utils.AddToHash(results, "SecuredLoanAmount", "FAF0018");
                    return;
                }
                else if (securedLoanAmountInt > float.Parse(maxEIMSecuredLoanAmount))
                {
                    Utils.AddToHash(results, "SecuredLoanAmount", "FAF0018");
                }
            }
        }

        /// <summary>
        /// Records the error on TotalSecuredLoan for repayment method "3" and on SecuredLoanAmount
        /// otherwise, and in every case also on UnsecuredLoan. The parameter, not the field of the
        /// same name, decides.
        /// </summary>
        private void SetTotalLoanError(string repaymentMethod, Hashtable results, string[] error)
        {
            if (repaymentMethod == "3")
            {
                Utils.AddToHash(results, "TotalSecuredLoan", error);
            }
            else
            {
                Utils.AddToHash(results, "SecuredLoanAmount", error);
            }
            Utils.AddToHash(results, "UnsecuredLoan", error);
        }

        /// <summary>
        /// Only the exact string "1" is true. Null, empty, "0", "true" and " 1" are all false.
        /// </summary>
        private bool GetBoolFromString(string value)
        {
            if (value == "1")
            {
                return true;
            }
            return false;
        }

        #region Accessors

        /// <summary>
        /// Read only when Validate starts, so changing it afterwards does not change IsBtl until
        /// the next Validate call.
        /// </summary>
        public string IllustrationType
        {
            get { return illustrationType; }
            set { illustrationType = value; }
        }

        public string Intermediary { get; set; }

        public string IsCustomBuild { get; set; }

        /// <summary>
        /// When "1", a failed overall LTV for repayment methods other than "3" reports KFI0024
        /// ahead of the other codes.
        /// </summary>
        public string IsSharedOwnership { get; set; }

        public string HasMortgageBtls { get; set; }

        public string HowManyBtls { get; set; }

        /// <summary>
        /// "1" together with LoanType "1" makes residential cases with repayment method "1" or "3"
        /// raise RESI011.
        /// </summary>
        public string FirstTimeBuyer
        {
            get { return firstTimeBuyer; }
            set { firstTimeBuyer = value; }
        }

        /// <summary>
        /// Read-only view of the value derived in Validate. It is false before the first call.
        /// </summary>
        public bool IsBtl
        {
            get { return isBtl; }
        }

        /// <summary>
        /// Validate reads each applicant's own Guarantor for the age and Together rules, not this
        /// value.
        /// </summary>
        public string Guarantor
        {
            get { return guarantor; }
            set { guarantor = value; }
        }

        public string PurchasePrice
        {
            get { return purchasePrice; }
            set { purchasePrice = value; }
        }

        public string ValuationType
        {
            get { return valuationType; }
            set { valuationType = value; }
        }

        public string YoungestAge
        {
            get { return youngestAge; }
            set { youngestAge = value; }
        }

        public string CountryOfProperty
        {
            get { return countryOfProperty; }
            set { countryOfProperty = value; }
        }

        public string CompletedOnline
        {
            get { return completedOnline; }
            set { completedOnline = value; }
        }

        /// <summary>
        /// Validate skips the completion window when this is empty or not a date that
        /// Utils.ConvertToDate accepts.
        /// </summary>
        public string EstimatedCompletion
        {
            get { return estimatedCompletion; }
            set { estimatedCompletion = value; }
        }

        public string UnsecuredLoanTerm
        {
            get { return unsecuredLoanTerm; }
            set { unsecuredLoanTerm = value; }
        }

        /// <summary>
        /// Validate reads this through both the property and the field. A non-empty value is
        /// required for Together products.
        /// </summary>
        public string UnsecuredLoan
        {
            get { return unsecuredLoan; }
            set { unsecuredLoan = value; }
        }

        public string SecuredLoanTerm
        {
            get { return securedLoanTerm; }
            set { securedLoanTerm = value; }
        }

        public string TotalSecuredLoan
        {
            get { return totalSecuredLoan; }
            set { totalSecuredLoan = value; }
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

        public string SecuredLoanAmount
        {
            get { return securedLoanAmount; }
            set { securedLoanAmount = value; }
        }

        public string RepaymentMethod
        {
            get { return repaymentMethod; }
            set { repaymentMethod = value; }
        }

        /// <summary>
        /// A non-empty value goes through float.Parse, which uses the current culture, so it must
        /// hold a number readable there.
        /// </summary>
        public string MaxEIMSecuredLoanAmount
        {
            get { return maxEIMSecuredLoanAmount; }
            set { maxEIMSecuredLoanAmount = value; }
        }

        /// <summary>
        /// Used only for residential cases when both EIM maxima are non-empty. The two are summed
        /// into the EIM total ceiling.
        /// </summary>
        public string MaxEIMUnsecuredLoanAmount
        {
            get { return maxEIMUnsecuredLoanAmount; }
            set { maxEIMUnsecuredLoanAmount = value; }
        }

        public string BuyingProperty
        {
            get { return buyingProperty; }
            set { buyingProperty = value; }
        }

        public string Sheltered
        {
            get { return sheltered; }
            set { sheltered = value; }
        }

        public string Nursing
        {
            get { return nursing; }
            set { nursing = value; }
        }

        public string Completed_Online
        {
            get { return completed_Online; }
            set { completed_Online = value; }
        }

        public string MortgageType
        {
            get { return mortgageType; }
            set { mortgageType = value; }
        }
        public string MortgageTypeHERM
        {
            get { return mortgageTypeHERM; }
            set { mortgageTypeHERM = value; }
        }

        public string MonthlyIncome
        {
            get { return monthlyIncome; }
            set { monthlyIncome = value; }
        }

        public string LumpSumAmount
        {
            get { return lumpSumAmount; }
            set { lumpSumAmount = value; }
        }
        public string ValuationTypeHerm
        {
            get { return valuationTypeHerm; }
            set { valuationTypeHerm = value; }
        }
        public string PurchasePriceHerm
        {
            get { return purchasePriceHerm; }
            set { purchasePriceHerm = value; }
        }
        public string YoungestAgeHerm
        {
            get { return youngestAgeHerm; }
            set { youngestAgeHerm = value; }
        }
        public string CountryOfPropertyHerm
        {
            get { return countryOfPropertyHerm; }
            set { countryOfPropertyHerm = value; }
        }

        public string Network
        {
            get
            {
                return network;
            }
            set
            {
                network = value;
            }
        }

        /// <summary>
        /// Maps to productName. Validate resolves the product from SchemeCode instead.
        /// </summary>
        public string Product
        {
            get
            {
                return productName;
            }
            set
            {
                productName = value;
            }
        }

        public string ProductGroup
        {
            get
            {
                return productGroup;
            }
            set
            {
                productGroup = value;
            }
        }

        public string UseRemortgageService
        {
            get
            {
                return useRemortgageService;
            }
            set
            {
                useRemortgageService = value;
            }
        }

        public string Valuation
        {
            get
            {
                return valuation;
            }
            set
            {
                valuation = value;
            }
        }

        public string SupplementaryValuation
        {
            get
            {
                return supplementaryValuation;
            }
            set
            {
                supplementaryValuation = value;
            }
        }

        public string Application
        {
            get
            {
                return application;
            }
            set
            {
                application = value;
            }
        }

        public string Arrangement
        {
            get
            {
                return arrangement;
            }
            set
            {
                arrangement = value;
            }
        }

        public string Insurance
        {
            get
            {
                return insurance;
            }
            set
            {
                insurance = value;
            }
        }

        public string Porting
        {
            get
            {
                return porting;
            }
            set
            {
                porting = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public string ValuationCommissionFee
        {
            get
            {
                return valuationCommissionFee;
            }
            set
            {
                valuationCommissionFee = value;
            }
        }

        public string ValuationFee
        {
            get
            {
                return valuationFee;
            }
            set
            {
                valuationFee = value;
            }
        }

        public string SupplementaryValuationFee
        {
            get
            {
                return supplementaryValuationFee;
            }
            set
            {
                supplementaryValuationFee = value;
            }
        }

        public string ArrangementFee
        {
            get
            {
                return arrangementFee;
            }
            set
            {
                arrangementFee = value;
            }
        }

        public string ApplicationFee
        {
            get
            {
                return applicationFee;
            }
            set
            {
                applicationFee = value;
            }
        }

        public string InsuranceFee
        {
            get
            {
                return insuranceFee;
            }
            set
            {
                insuranceFee = value;
            }
        }

        public string PortingFee
        {
            get
            {
                return portingFee;
            }
            set
            {
                portingFee = value;
            }
        }

        /// <summary>
        /// The ValidatorType attribute names KFIApplicantValidator as the element type. Setting
        /// this to null makes Validate throw when it reads Count.
        /// </summary>
        [ValidatorType(typeof(KFIApplicantValidator))]
        public ArrayList Applicants
        {
            get
            {
                return applicants;
            }
            set
            {
                applicants = value;
            }
        }

        public string LoanTerm
        {
            get
            {
                return loanTerm;
            }
            set
            {
                loanTerm = value;
            }
        }

        public string InitialLumpSumRequired
        {
            get { return initialLumpSumRequired; }
            set
            {
                initialLumpSumRequired = value;
            }
        }

        public string PaymentProtection
        {
            get { return paymentProtection; }
            set
            {
                paymentProtection = value;
            }
        }

        public string RepaymentVehicle
        {
            get { return repaymentVehicle; }
            set
            {
                repaymentVehicle = value;
            }
        }

        public string BrokersFees
        {
            get { return brokersFees; }
            set
            {
                brokersFees = value;
            }
        }

        public string BrokerFeeRefund
        {
            get { return brokerFeeRefund; }
            set
            {
                brokerFeeRefund = value;
            }
        }

        public string ProcurationFee
        {
            get { return procurationFee; }
            set
            {
                procurationFee = value;
            }
        }

        public string GeneralInsurance
        {
            get { return generalInsurance; }
            set
            {
                generalInsurance = value;
            }
        }

        public string AnnualBuildings
        {
            get
            {
                return annualBuildings;
            }
            set
            {
                annualBuildings = value;
            }
        }

        public string AnnualContents
        {
            get
            {
                return annualContents;
            }
            set
            {
                annualContents = value;
            }
        }

        public string NRBuildingsAndContents
        {
            get
            {
                return nrBuildingsAndContents;
            }
            set
            {
                nrBuildingsAndContents = value;
            }
        }

        public string NatureOfAdvice
        {
            get
            {
                return natureOfAdvice;
            }
            set
            {
                natureOfAdvice = value;
            }
        }

        public string ProtectEquity
        {
            get
            {
                return protectEquity;
            }
            set
            {
                protectEquity = value;
            }
        }

        /// <summary>
        /// "2" marks a remortgage for the secured-amount bounds. "1" with FirstTimeBuyer "1"
        /// triggers RESI011 for interest-only residential methods.
        /// </summary>
        public string LoanType
        {
            get
            {
                return loanType;
            }
            set
            {
                loanType = value;
            }
        }

        public string SecuredAmountAllowed
        {
            get
            {
                return securedAmountAllowed;
            }
            set { securedAmountAllowed = value; }
        }

        public string UnsecuredAmountAllowed
        {
            get
            {
                return unsecuredAmountAllowed;
            }
            set { unsecuredAmountAllowed = value; }
        }

        public string TotalBorrowingAllowed
        {
            get
            {
                return totalBorrowingAllowed;
            }
            set { totalBorrowingAllowed = value; }
        }

        public string DirectValuation
        {
            get
            {
                return directValuation;
            }
            set
            {
                directValuation = value;
            }
        }

        public string CashReleaseAmount
        {
            get
            {
                return cashReleaseAmount;
            }
            set
            {
                cashReleaseAmount = value;
            }
        }

        public string MaxLumpSumLeft
        {
            get
            {
                return maxLumpSumLeft;
            }
            set
            {
                maxLumpSumLeft = value;
            }
        }

        public string MaxCashReleaseLeft
        {
            get
            {
                return maxCashReleaseLeft;
            }
            set
            {
                maxCashReleaseLeft = value;
            }
        }

        public string AllowsUnsecured
        {
            get
            {
                return allowsUnsecured;
            }
            set
            {
                allowsUnsecured = value;
            }
        }

        /// <summary>
        /// In BTL checks this is added to the new amount for the combined unsecured limit and is
        /// the ceiling when porting.
        /// </summary>
        public string ExistingUnsecuredLoan
        {
            get
            {
                return existingUnsecuredLoan;
            }
            set
            {
                existingUnsecuredLoan = value;
            }
        }

        /// <summary>
        /// Held in months. Validate rounds it to whole years before comparing it with the requested
        /// unsecured term.
        /// </summary>
        public string OriginalUnsecuredLoanTerm
        {
            get
            {
                return originalUnsecuredLoanTerm;
            }
            set
            {
                originalUnsecuredLoanTerm = value;
            }
        }

        /// <summary>
        /// The literal "{null}" is treated as absent, and so is an empty or null value.
        /// </summary>
        public string SchemeCode
        {
            get
            {
                return schemeCode;
            }
            set
            {
                schemeCode = value;
            }
        }

        /// <summary>
        /// Validate reads this through both the property and the field. "1" enables the
        /// existing-product-type fallback and the porting limits on unsecured amount and term.
        /// </summary>
        public string IsPorting
        {
            get
            {
                return isPorting;
            }
            set { isPorting = value; }
        }

        /// <summary>
        /// "1" switches non-Together unsecured terms to the 3 to 25 range and skips the BTL
        /// combined unsecured limit check.
        /// </summary>
        public string IsRedeeming
        {
            get
            {
                return isRedeeming;
            }
            set { isRedeeming = value; }
        }

        /// <summary>
        /// "1" changes the code for a secured amount above the maximum to SUBPRIMEDIP007.
        /// </summary>
        public string SelfCertified
        {
            get { return selfCertified; }
            set { selfCertified = value; }
        }

        /// <summary>
        /// Compared with "Together" when the case is porting and no product was resolved, so it
        /// must not be null then.
        /// </summary>
        public string ExistingProductType
        {
            get
            {
                return existingProductType;
            }
            set { existingProductType = value; }
        }

        public string PurchasePercentage { get; set; }

        public string PurchasePricePortion { get; set; }

        public string StagedPaymentAmount1 { get; set; }

        public string StagedPaymentAmount2 { get; set; }

        public string StagedPaymentAmount3 { get; set; }

        public string StagedPaymentAmount4 { get; set; }

        public string StagedPaymentAmount5 { get; set; }

        public string StagedPaymentAmount6 { get; set; }

        public string StagedPaymentAmount7 { get; set; }

        public string StagedPaymentAmount8 { get; set; }

        public string StagedPaymentAmount9 { get; set; }

        public string TotalStagedPayments { get; set; }

        #endregion
    }



}
