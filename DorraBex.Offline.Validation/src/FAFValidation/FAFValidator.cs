/*
 * Checks one residential mortgage application form, held as string fields set through the
 * properties, and records failures in the caller's Hashtable. Validate adds a message code under
 * each form field name, sometimes as an array holding the code and the limit to show. Limits come
 * from ReferenceDataManager system parameters and from the refData XML. Nested validators for the
 * property, applicants, fees and others hang off this object, and Validate and the LTV helpers
 * read them through `this`. Validate may write productType when it is empty, and every later
 * product check reads that derived value.
 */
using System;

namespace DorraBex.Offline.Validation.FAFValidation
{
	using System.Collections;
	using System.Xml;

    using Products;
    using Shared.Utilities;
	using Offline.Storage;
	using Offline.Storage.FormIllustration;
	using Offline.Storage.FormIllustration.Types;
    using Utilities;
    using StringUtils = DorraBex.Utilities.StringUtils;
    using Logging = DorraBex.Utilities.Logging;
	
	using Generic;

	/// <summary>
	/// Marked serializable so a populated validator can be stored or copied with its form values.
	/// </summary>
	[Serializable()]
	public class FAFValidator : Validator
	{
        /// <summary>
        /// Compared with the unsecured term after it is read as whole years, for product types "4"
        /// and "6" only.
        /// </summary>
        const int MaximumUnsecuredTermInYears = 35;

		/// <summary>
		/// Form values stay as strings. Flags count as yes only when they equal "1" (see
		/// GetBoolFromString), and "{null}" is one of the empty markers Validate tests for.
		/// </summary>
		private string applicationReferenceNumber;
		private string kfiReference;
		private string jointApplication;
		private string loanType;
		private string identityVerified;
		/// <summary>
		/// Validate can overwrite this with "4" or "6" when it arrives empty, and the
		/// unsecured-loan checks branch on that value.
		/// </summary>
		private string productType;
		private string currentDate;
		private string isSharedOwnership;
		private string securedAmountAllowed;
		private string unsecuredAmountAllowed;
		private string totalBorrowingAllowed;
		private string maxEIMSecuredLoanAmount;
		private string maxEIMUnsecuredLoanAmount;
		/// <summary>
		/// Holds FAFApplicantValidator entries. Validate uses its count to tell single applications
		/// from joint ones (exactly two).
		/// </summary>
		private ArrayList applicants;
		private string affordabilityConfirmation;
		private string monthlyMortgagePaymentWith1PcIncreaseAtSVR;
		private string amountAvailableForMortgage;
		private string securedLoanAmount;
		private string securedLoanTerm;
		private string unsecuredAmount;
		private string unsecuredLoanTerm;
		private string totalLoan;
		/// <summary>
		/// Held in months. Validate divides it by 12 and rounds it before comparing it with the
		/// unsecured term in years.
		/// </summary>
		private string originalUnsecuredLoanTerm;
		private string schemeCode;
		private string homePurchasePrice;
		private string rtbDiscount;
		private string repaymentMethod;
		private string mortgageProduct;
		private string interestRate;
		private string exchangeDate;
		private string hadMortgageApplicationDeclinedInLast6Months;
		private string purposeOfLoan;
		private string allowsUnsecured;
		private string existingUnsecuredLoan;
		private string isPorting;
		private string isRedeeming;
		private string previousMortgageApplicationDetails;
		private string previousMortgageApplicationWhoMadeApplication;
		/// <summary>
		/// The constructor does not create this or the solicitor validator, so both are null until
		/// a caller sets them.
		/// </summary>
		private BankDetailsValidator applicantBankDetails;
		private string useRemortgageService;
		private string arrange;
		private string admin;
		private string valuation;
		private string insurance;
        private string porting;
        private ArrayList previousMortgageApplications;
		private ArrayList depositDetails;
		private string originalPurchasePrice;
		private string loanStartedDate;
		private string interestOnly;
		private string capitalAndInterest;
		private PropertyValidator propertyDetails;
		private string useDorraBexSolicitor;
		private SolicitorValidator solicitor;
		private PremiumValidator premiumFee;
		private string directDebitDetails;
		private string payByDirectDebit;
		private string onlineDirectDebit;
		private string confirmIDs;
		private string confirmIDsApp2;
		private string nameVerificationApp1;
		private string addressVerificationApp1;
		private string nameVerificationApp2;
		private string addressVerificationApp2;
		private string agreeToDeclaration;
		private string sendDetailsInPost;
		private string kfiMortgageProduct;
		private string kfiSecuredLoanAmount;
		private string kfiUnsecuredLoanAmount;
		private string kfiSecuredTerm;
		private string kfiUnsecuredTerm;
		private string kfiSubmissionDate;
		private string kfiPurchasePrice;
        private string kfiIsExternal;
		private string kfiLocationOfProperty;
		private string kfiRepaymentMethod;
		private string dateStartedPlan1;
		private string dateStartedPlan2;
		private string dateStartedPlan3;
		private string maturityDatePlan1;
		private string maturityDatePlan2;
		private string maturityDatePlan3;
		private string mortgagePlanDetails;
		private string mortgagePlan;
		private string isRedeemed;
		private string isRedeemedYN;
		private string redemptionDate;
		private FAFAddressValidator remortgageLenderAddress;
		private string agreeToGuarantorForm;
		/// <summary>
		/// The three administrator addresses are paired by number with the three user ids below.
		/// Validate checks an address only when its user id is present.
		/// </summary>
		private string _brokerEmailAddress;
		private string _administrator1EmailAddress;
		private string _administrator2EmailAddress;
		private string _administrator3EmailAddress;
		private string _administrator1UserId;
		private string _administrator2UserId;
		private string _administrator3UserId;

		/// <summary>
		/// Creates the nested validators and lists that Validate reads directly, such as Property,
		/// Fees and Applicants, so a freshly built instance does not fail on them.
		/// </summary>
		public FAFValidator()
		{
			propertyDetails = new PropertyValidator(); 
			applicants = new ArrayList();
			previousMortgageApplications = new ArrayList();
			depositDetails = new ArrayList();
			premiumFee = new PremiumValidator();
			remortgageLenderAddress = new FAFAddressValidator();
            Fees = new FeesToPayValidator();
		}

		/// <summary>
		/// Parses both dates, and a failed parse leaves DateTime.MinValue as its "no date" marker.
		/// When both dates are valid and the start is later (for example start in June, maturity
		/// the previous January), FAF0020 is added. When the maturity text is present but
		/// unparseable, FAF0030 is added instead. An unparseable start date with a valid maturity
		/// adds nothing.
		/// </summary>
		private void ValidateInvestmentDate(string sDateStarted, string sMaturityDate, string sValidationField, Hashtable results)
		{
			DateTime dDateStarted = DateTime.MinValue;
			if (!string.IsNullOrEmpty(sDateStarted) && !xmlData.isNull(sDateStarted))
			{
				// TryParse writes default(DateTime), which is MinValue, on failure, so a bad value
				// looks the same as no value until the checks below.
				DateTime.TryParse(sDateStarted, out dDateStarted);
			}
			
			DateTime dMaturityDate = DateTime.MinValue;
			if (!string.IsNullOrEmpty(sMaturityDate) && !xmlData.isNull(sMaturityDate))
			{
				DateTime.TryParse(sMaturityDate, out dMaturityDate);
			}
			// Order checking needs both dates, so a missing or unparseable start date skips it.
			if ((dDateStarted != DateTime.MinValue) & (dMaturityDate != DateTime.MinValue)) 
			{
				if (dDateStarted > dMaturityDate)
				{
					Utils.AddToHash(results, sValidationField, "FAF0020");
				}
			}
			else if ((dMaturityDate == DateTime.MinValue) && (sMaturityDate != "{null}") && (sMaturityDate.Length > 0))
			{
				Utils.AddToHash(results, sValidationField, "FAF0030");

			}
		}

		/// <summary>
		/// A blank or "{null}" date is skipped. A supplied value is handed to DateTime.TryParse, and
		/// FAF0030 is only recorded if the result is still DateTime.MinValue.
		/// </summary>
		private void ValidateDate(string sDate, string sValidationField, Hashtable results)
		{

			// MinValue doubles as "not supplied" and "failed to parse". The IsNullOrEmpty test
			// below tells the two apart.
			DateTime dDate = DateTime.MinValue;
			if (!string.IsNullOrEmpty(sDate) && !xmlData.isNull(sDate))
			{
				DateTime.TryParse(sDate, out dDate);
			}

			if (dDate == DateTime.MinValue  && xmlData.IsNullOrEmpty(sDate) == false )
			{
				Utils.AddToHash(results, sValidationField , "FAF0030");
			}

			if (dDate > DateTime.MaxValue && xmlData.IsNullOrEmpty(sDate) == false )
			{
				Utils.AddToHash(results, sValidationField , "FAF0030");

			}
		}

        /// <summary>
        /// Only the exact text "1" is true. "true", "Y", "0", empty and null all give false.
        /// </summary>
        bool GetBoolFromString(string value)
        {
            if (value == "1") return true;
            else return false;
        }        /// <summary>
		/// Validates KFI, Processent and FAF data
		/// </summary>
		/// <param name="results">HashTable of Key(DataForm) and Values indicating Errors </param>
		[CustomValidation()]
		public override void Validate(Hashtable results, XmlNode refData)
		{
            // The secured, unsecured, term, affordability, ID, checkbox, redemption, email and fee
            // checks run one after another, and a failure in one never stops the next. Several
            // fields can receive more than one code in a single run.
            IFormIllustration formData = new ResiFaf();

			string solicitorField = "Solicitor";

			// Both applicants default to empty validators. The second is taken from the list only
			// when it holds exactly two entries.
			FAFApplicantValidator _applicant1 = new FAFApplicantValidator();
			FAFApplicantValidator _applicant2 = new FAFApplicantValidator();

			if (applicants.Count > 0)
			{
				_applicant1 = (FAFApplicantValidator)applicants[0];
				if (applicants.Count == 2)
				{
					_applicant2 = (FAFApplicantValidator)applicants[1];
				}
			}


			// Set solicitor flag
			if (useDorraBexSolicitor == "1")
			{
				
				// Stores a boolean flag rather than a message code, so callers reading results
				// must expect non-string values under some keys.
				Utils.AddToHash(results, solicitorField, true);
			}

			// Runs on every call, so a loan start date that is present but unparseable always adds
			// FAF0030.
			ValidateDate(LoanStartedDate, "LoanStartedDate", results);


			int homePurchasePriceInt = 0;
			// The conversion result is not checked. All later price comparisons (RTB discount,
			// total loan, unsecured cap, interest-only minimum) use this value.
			Utils.ConvertToInt(homePurchasePrice, out homePurchasePriceInt);

			double securedLoanAmountInt;
			double maxEIMSecuredLoanAmountInt = 0;

			// Loan type "2" switches both secured limits to the remortgage parameters; any other
			// value uses the new-loan pair.
			bool isRemortage = "2".Equals(loanType);
			int securedMin = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(isRemortage ? "RESI_MIN_REMORTGAGE_SECURED_LOAN_AMOUNT" : "RESI_MIN_NEW_LOAN_SECURED_LOAN_AMOUNT");
			int securedMax = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(isRemortage ? "RESI_MAX_REMORTGAGE_SECURED_LOAN_AMOUNT" : "RESI_MAX_NEW_LOAN_SECURED_LOAN_AMOUNT");



			// The minimum, EIM, maximum and LTV checks run only when the secured amount converts
			// to a number.
			if (Utils.ConvertToDouble(securedLoanAmount, out securedLoanAmountInt))
			{
				if (securedLoanAmountInt < securedMin)
				{
					// The array carries the code plus the limit formatted with "n0", which adds
					// thousands separators and no decimals (25000 becomes "25,000" in an English
					// culture).
					Utils.AddToHash(results, "SecuredLoanAmount", new string[]{"AIP0015", securedMin.ToString("n0")});
				}

				// Check if exceeds max allowded by EIM
				bool maxEimParsed;
				// When the EIM maximum is missing or non-numeric, securedAmountAllowed is used as
				// the limit. For example, with no EIM value, 150000 allowed and 160000 requested,
				// AIP0037 is added.
				maxEimParsed = Utils.ConvertToDouble(maxEIMSecuredLoanAmount, out maxEIMSecuredLoanAmountInt, 0);
                                
				if (!maxEimParsed)
				{
					double securedAmountAllowedInt;
					if (Utils.ConvertToDouble(securedAmountAllowed, out securedAmountAllowedInt, 0))
					{
						maxEIMSecuredLoanAmountInt = securedAmountAllowedInt;
					}

				}

				if (securedLoanAmountInt > maxEIMSecuredLoanAmountInt)
				{
					Utils.AddToHash(results, "SecuredLoanAmount", "AIP0037");

				}

				// Is Secured loan amount above max in product file
				if (securedLoanAmountInt > securedMax)
				{
					Utils.AddToHash(results, "SecuredLoanAmount", new string[]{"AIP0018", securedMax.ToString("n0")});
				}

                // Validate the LTV based on the repayment method
                var ltvValidator = LtvValidatorFactory.CreateLtvValidator(this);
                // A null validator from the factory means no LTV rule applies, so all LTV codes
                // are skipped.
                if (ltvValidator != null)
                {
                    // In Form Flow 1.5 and earlier this validation was to be performed regardless of the repayment method.
                    if (xmlData.IsNullOrEmpty(repaymentMethod))
                    {
                        // This may be occurring for a grid based illustration.
                        if (!ltvValidator.ValidLtv(this))
                        {
                            Utils.AddToHash(results, "SecuredLoanAmount", new string[] { "AIP0019", ltvValidator.MaxLtv.ToString() });
                        }
                    }
                    else
                    {
                        // Method "2" reports a total-LTV breach as AIP0019. Method "3" checks the
                        // total and the interest-only part separately. Any other method, "1"
                        // included, reports a breach as E0129 under SecuredLoanAmount.
                        switch (repaymentMethod)
                        {
                            case "2": // Capital Repayment
                                if (!ltvValidator.ValidLtv(this))
                                {
                                    var messageCode = "AIP0019";
                                    Utils.AddToHash(results, "SecuredLoanAmount", new string[] { messageCode, ltvValidator.MaxLtv.ToString() });
                                }

                                break;

                            case "3": // Capital and Interest

                                // Validate the LTV for the total loan as being capital and repayment
                                if (!ltvValidator.ValidLtv(this))
                                {
                                    Utils.AddToHash(results, "SecuredLoanAmount", new string[] { "AIP0019", ltvValidator.MaxLtv.ToString() });
                                }

                                // Validate the interest only portion of the loan
                                if (!ltvValidator.ValidInterestOnlyLtv(this))
                                {
                                    // The interest-only breach goes under the InterestOnly field
                                    // so it shows against that input, with the interest-only
                                    // maximum LTV as its parameter.
                                    Utils.AddToHash(results, "InterestOnly", new string[] { "E0129", ltvValidator.MaxInterestOnlyLtv.ToString() });
                                }

                                break;

                            default:

                                if (!ltvValidator.ValidLtv(this))
                                {
                                    var messageCode = "E0129";
                                    Utils.AddToHash(results, "SecuredLoanAmount", new string[] { messageCode, ltvValidator.MaxLtv.ToString() });
                                }

                                break;
                        }
                    }
                }
			}

			#region Unsecured loan amount checks
			// Stays 0 when the unsecured amount is missing or non-numeric. The combined-total and
			// term checks below then treat the case as having no unsecured loan.
			double unsecuredLoanInt = 0;
			double maxEIMUnsecuredLoanAmountInt = 0;

			if(productType == "6") // Mortgage & Login
			{
				bool unsecuredEmptyFlag = false;
				// If product is unsecured and no loan has been entered, throw an error message
				if (unsecuredAmount.Length == 0 || unsecuredAmount == "{null}")
				{
					unsecuredEmptyFlag = true;
				}
					// To stop havoc when a user saves the working case (which puts a 0 in unsecuredAmount)
				else if (StringUtils.StringIs.Numeric(unsecuredAmount) && double.Parse(unsecuredAmount) == 0)
				{
					unsecuredEmptyFlag = true;
				}

				// Unlike the checks below, this one does not need the amount to convert, so
				// "{null}" is caught here.
				if (unsecuredEmptyFlag)
				{
					Utils.AddToHash(results, "UnsecuredAmount", "AIP0036");
				}
			}




			// Product-type derivation, the unsecured cap and the EIM checks run only when the
			// unsecured amount converts. Otherwise an empty productType stays empty for the rest
			// of the method.
			if (Utils.ConvertToDouble(unsecuredAmount, out unsecuredLoanInt))
			{
				if (xmlData.IsNullOrEmpty(productType)) // If product type is empty (meaning the product didn't need to be selected) then derive the product type
				{
					// With a scheme code, the product's range decides: Together gives "6" and
					// anything else "4". An unknown scheme only logs a warning and leaves the
					// product type empty.
					if (xmlData.IsNullOrEmpty(schemeCode) == false)
					{
                        try
                        {
                            // If the scheme code is unknown the exception is caught and logged.
                            // productType stays empty, so none of the "4" or "6" rules below
                            // apply.
                            Product product = null;
                            product = ProductManager.Instance.GetProduct(schemeCode);
                            ProductRange productRange = product.Range;

                            if (productRange.Equals(ProductRange.Together))
                            {
                                productType = "6";
                            }
                            else
                            {
                                productType = "4";
                            }
                        }
                        catch (ProductNotFoundException)
                        {
                            Logging.Logging.Log.WarnFormat("The currently selected product '{0}' does not exist.", schemeCode);
                        }
					}
					else if (unsecuredLoanInt > 0)
					{
						productType = "6";
					}
					else
					{
						productType = "4";
					}
				}

				// Counts only when supplied. It is added to the new amount for the cap check and
				// is the ceiling when porting.
				int exisitngUnsecLoan = 0;

				if (ExistingUnsecuredLoan != null && ExistingUnsecuredLoan.Length > 0)
				{
					exisitngUnsecLoan = Utils.ConvertToInt(ExistingUnsecuredLoan);
				}

				// The percentage cap comes from the max_pc attribute of product 4's unsecured_loan
				// rule in the reference data, whatever the current product type is.
				XmlNode unsecPC = refData.SelectSingleNode("/referencedata/system_parameters/product_filter_rules/product[@id='4']/unsecured_loan");


				float maxResUnsecuredLoanAmountInt = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.RESI_MAX_UNSECURED_LOAN);
				float unsecMax = float.Parse(unsecPC.Attributes["max_pc"].Value);
				// The cap is the lower of the system maximum and max_pc percent of the purchase
				// price. With a price of 200000 and max_pc 10 this gives 20000, which is used if
				// the system maximum is 25000.
				float unsecuredMaxAmt = homePurchasePriceInt / 100f * unsecMax;

				if (unsecuredMaxAmt < maxResUnsecuredLoanAmountInt)
				{
					maxResUnsecuredLoanAmountInt = unsecuredMaxAmt;
				}

				// Is this too low?
				if (unsecuredLoanInt < 1000 && unsecuredLoanInt != 0)
				{
					Utils.AddToHash(results, "UnsecuredAmount", "AIP0020");
				}


				if (productType == "4") // Mortgage and Unsecured
				{
					if (this.GetBoolFromString(AllowsUnsecured)) // Does product allow unsecured?
					{
						// Has customer entered a value that is too high?
						if (!this.GetBoolFromString(IsRedeeming) && (unsecuredLoanInt + exisitngUnsecLoan) > maxResUnsecuredLoanAmountInt)
						{
							Utils.AddToHash(results, "UnsecuredAmount", new string[]{"FAF0031", ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.RESI_MAX_UNSECURED_LOAN).ToString("n0")});
						}
						// When porting, the new unsecured amount may not be larger than the
						// existing one. For example, 12000 requested against 10000 existing adds
						// FAF0032.
						if (this.GetBoolFromString(isPorting) && (unsecuredLoanInt > 0) && (unsecuredLoanInt > exisitngUnsecLoan))
						{
							Utils.AddToHash(results, "UnsecuredAmount", "FAF0032");
						}
					}
					else if (unsecuredLoanInt > 0)
					{
						Utils.AddToHash(results, "UnsecuredAmount", "AIP0023");
					}
					

				}

				
				// Check if exceeds max allowded by EIM
				bool maxEimParsed = Utils.ConvertToDouble(maxEIMUnsecuredLoanAmount, out maxEIMUnsecuredLoanAmountInt, 0);

				if (!maxEimParsed)
				{
					double unsecuredAmountAllowedInt;
					if (Utils.ConvertToDouble(unsecuredAmountAllowed, out unsecuredAmountAllowedInt, 0))
					{
						maxEIMUnsecuredLoanAmountInt = unsecuredAmountAllowedInt;
					}

				}


				// Product "4" never gets AIP0038, and product "6" gets it in the check after the
				// combined total.
				if (productType != "6" && productType != "4") // neither Mortgage&Unsecured nor Unsecured only
				{

					// Has customer entered a value that is too high?
					if (unsecuredLoanInt > maxEIMUnsecuredLoanAmountInt)
					{
						Utils.AddToHash(results, "UnsecuredAmount", "AIP0038");
					}
				}
			}


			// Calculate the sum of the secured and unsecured loans
			if (unsecuredLoanInt > 0)
			{
				if ((unsecuredLoanInt + securedLoanAmountInt) > securedMax)
				{
					Utils.AddToHash(results, "SecuredLoanAmount", new string[] { "AIP0057", securedMax.ToString("n0") });

					Utils.AddToHash(results, "UnsecuredAmount", new string[] { "AIP0057", securedMax.ToString("n0") });
				}
			}

			// Runs after derivation, so a type set to "6" from the scheme or a positive amount is
			// checked here too.
			if (productType == "6")
			{
				// Check unsecured loan exceeds EIM - this msg should not display on unsecured and mort products 
				if (unsecuredLoanInt > maxEIMUnsecuredLoanAmountInt)
				{
					Utils.AddToHash(results, "UnsecuredAmount", "AIP0038");
				}
			}

           
            #endregion

			#region RTB checks

			// The discount may not exceed the purchase price.
			int rtbDiscountInt = Utils.ConvertToInt(rtbDiscount);

			if (rtbDiscountInt > homePurchasePriceInt)
			{
				Utils.AddToHash(results, "RTBDiscount", "AIP0050");
			}


			#endregion

			#region Loan
			// These integer conversions fall back to 0, so a missing amount simply adds nothing to
			// the total.
			int _unsecuredLoanAmount = Utils.ConvertToInt(unsecuredAmount, 0);
			int _securedLoanAmount = Utils.ConvertToInt(securedLoanAmount, 0);

			int _totalLoanAmount = _securedLoanAmount + _unsecuredLoanAmount;

			// For example, secured 180000 plus unsecured 30000 gives 210000, which exceeds a price
			// of 200000 and adds AIP0026.
			if (_totalLoanAmount > homePurchasePriceInt)
			{
				Utils.AddToHash(results, "TotalLoan", "AIP0026");
			}

            // Repayment methods "1" and "3" require a minimum total loan and a minimum purchase
            // price, each shown with its parameter.
            if (repaymentMethod == "1" || repaymentMethod == "3")
			{
				int minAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("INTEREST_ONLY_MIN_VALUE");
				if (_totalLoanAmount < minAmount)
				{
					Utils.AddToHash(results, "SecuredLoanAmount", new string[] { "RESI009", minAmount.ToString() });
				}

				int purchaseMin = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("INTEREST_ONLY_PURCHASE_PRICE_MIN_VALUE");
				if (homePurchasePriceInt < purchaseMin)
				{
					Utils.AddToHash(results, "HomePurchasePrice", new string[] { "RESI010", purchaseMin.ToString() });
				}
			}


			int _securedLoanTerm = 0;
			// The division by 12 is done on integers before the result is widened, so 400 months
			// gives 33 years, not 33.33. The term entered is compared in whole years.
			double minSecTerm = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_SECURED_TERM_MONTHS") / 12;
			double maxSecTerm = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_SECURED_TERM_MONTHS") / 12;
			if (Utils.ConvertToInt(securedLoanTerm, out _securedLoanTerm))
			{
				if (_securedLoanTerm < minSecTerm)
				{
					Utils.AddToHash(results, "SecuredLoanTerm", new string[] { "BTLDIP029", minSecTerm.ToString() });
				}

				if (_securedLoanTerm > maxSecTerm)
				{
					Utils.AddToHash(results, "SecuredLoanTerm", new string[] { "BTLDIP030", maxSecTerm.ToString() });
				}
			}

			int _unsecuredLoanTerm = 0;
			if (unsecuredLoanInt > 0)
			{
				// Tells the caller that the term field becomes required whenever there is an
				// unsecured amount.
				Utils.AddToHash(results, "UnsecuredLoanTerm", "MANDATORY_OVERRIDE");
			}
			if (unsecuredLoanInt > 0)
			{
				if (Utils.ConvertToInt(unsecuredLoanTerm, out _unsecuredLoanTerm))
				{
					var maxUnsecuredValue = Utils.ConvertToInt(OriginalUnsecuredLoanTerm, 0);
					// The original term in months is rounded to years with banker's rounding. For
					// example, 150 months gives 12.5, which rounds to 12, and 162 months gives
					// 13.5, which rounds to 14.
					decimal  actualYears = (decimal)maxUnsecuredValue / 12;
					maxUnsecuredValue = (int)Math.Round(actualYears);

					// A porting, non-redeeming case on product "4" that allows unsecured lending
					// is limited by the original term. Every other case must fit inside the
					// secured term and last at least 3 years.
					if (GetBoolFromString(AllowsUnsecured) && productType == "4" && GetBoolFromString(isPorting) && !GetBoolFromString(IsRedeeming))
					{
						if (_unsecuredLoanTerm > 0 && _unsecuredLoanTerm > maxUnsecuredValue)
						{
							Utils.AddToHash(results, "UnsecuredLoanTerm", "KFI0049");
						}
					}
					else
					{
						// Unsecured term must not exceed the secured term
						if (_unsecuredLoanTerm > _securedLoanTerm)
						{
							Utils.AddToHash(results, "UnsecuredLoanTerm", "AIP0035");
						}

						// Is unsecured term below the minimum
						if (_unsecuredLoanTerm < 3)
						{
							Utils.AddToHash(results, "UnsecuredLoanTerm", "FAF0035");
						}
					}
					// The 35-year cap applies on top of the rules above, and only to product types
					// "6" and "4".
					if (productType == "6" && _unsecuredLoanTerm > MaximumUnsecuredTermInYears)
                    {
                        Utils.AddToHash(results, "UnsecuredLoanTerm", "AIP0028");
                    }
                    else if (productType == "4" && _unsecuredLoanTerm > MaximumUnsecuredTermInYears)
                    {
                        Utils.AddToHash(results, "UnsecuredLoanTerm", "AIP0028");
                    }
				}
				else
				{
					// A positive unsecured amount with a missing or non-numeric term is reported
					// with the same code as a term that is too short.
					Utils.AddToHash(results, "UnsecuredLoanTerm", "FAF0035");
				}

			}

			int partAndPartMinVal = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MIN_SECURED_PART_AND_PART_AMOUNT");

			// CapitalRepaymentAmount should be greater than UnsecuredLoanAmount
			double capIntAmt = 0;
			double unsecuredAmt = 0;
			// Checked only when both values convert. The capital part must cover the unsecured
			// amount and meet the part-and-part minimum.
			if (Utils.ConvertToDouble(CapitalAndInterest, out capIntAmt, 0) && Utils.ConvertToDouble(UnsecuredAmount, out unsecuredAmt, 0))
			{
				if (capIntAmt < unsecuredAmt)
				{
					Utils.AddToHash(results, "CapitalAndInterest", "FAF0016");
				}

				if (capIntAmt < partAndPartMinVal)
				{
					Utils.AddToHash(results, "CapitalAndInterest", new string[]{"RESI007", partAndPartMinVal.ToString()});
				}
			}

			// OnlyInterestAmount + CapRepAmt should equal secured loan amount
			double interestOnlyAmt = 0;
			double secLoanTotal = 0;
			// The two parts must add up to the secured amount exactly, with a double comparison.
			// For example, 100000 plus 50000 matches 150000, and any difference flags both fields.
			if (Utils.ConvertToDouble(InterestOnly, out interestOnlyAmt, 0) && Utils.ConvertToDouble(SecuredLoanAmount, out secLoanTotal, 0))
			{
				if ((capIntAmt + interestOnlyAmt) != secLoanTotal)
				{
					Utils.AddToHash(results, "InterestOnly", "FAF0017");
					Utils.AddToHash(results, "CapitalAndInterest", "FAF0017");
				}

                if (interestOnlyAmt < partAndPartMinVal)
                {
                    Utils.AddToHash(results, "InterestOnly", new string[] { "RESI007", partAndPartMinVal.ToString() });
                }
			}

			// validate affordability
			if (affordabilityConfirmation != "1")
			{
				Utils.AddToHash(results, "AffordabilityConfirmation", "FAF0026");
			}

			if (!(String.IsNullOrEmpty(amountAvailableForMortgage)) && !(String.IsNullOrEmpty(monthlyMortgagePaymentWith1PcIncreaseAtSVR)))
			{
				// When the monthly amount available is below the payment at a 1% rise, the payment
				// field and all six outgoings fields for both applicants are marked, whether or
				// not there is a second applicant.
				int monthlyAmountAvail = Utils.ConvertToInt(amountAvailableForMortgage);
				int monthlyAmountToPay = Utils.ConvertToInt(monthlyMortgagePaymentWith1PcIncreaseAtSVR);
				if (monthlyAmountAvail < monthlyAmountToPay)
				{
					Utils.AddToHash(results, "MonthlyMortgagePaymentWith1PcIncreaseAtSVR", "FAF0027");
					Utils.AddToHash(results, "OutgoingsMaintenanceApp1", "FAF0028");
					Utils.AddToHash(results, "OutgoingsBillsApp1", "FAF0028");
					Utils.AddToHash(results, "OutgoingsEssentialsApp1", "FAF0028");
					Utils.AddToHash(results, "OutgoingsMaintenanceApp2", "FAF0028");
					Utils.AddToHash(results, "OutgoingsBillsApp2", "FAF0028");
					Utils.AddToHash(results, "OutgoingsEssentialsApp2", "FAF0028");

				}
			}
			#endregion
			#region ID

			// A joint application checks only the second applicant's confirmation. A single
			// application checks only ConfirmIDs.
			if (applicants.Count == 2)
			{
				if (ConfirmIDsApp2 != "1")
				{
					Utils.AddToHash(results, "ConfirmIDsApp2", "FAF0025");
				}
			}
			else
			{
				if (ConfirmIDs != "1")
				{
					Utils.AddToHash(results, "ConfirmIDs", "FAF0025");
				}
			}
			// The name and address verification codes may not form the pairs 2 with 5 or 5 with 6.
			if ((nameVerificationApp1 == "2" && addressVerificationApp1 == "5") || (nameVerificationApp1 == "5" && addressVerificationApp1 == "6"))
			{
				// Inconsistency on both rows
				Utils.AddToHash(results, "AddressVerificationApp1", "FAF0036");
			}

			if (applicants.Count == 2) // Joint applications
			{
				if ((nameVerificationApp2 == "2" && addressVerificationApp2 == "5") || (nameVerificationApp2 == "5" && addressVerificationApp2 == "6"))
				{
					// Inconsistency on both rows
					Utils.AddToHash(results, "AddressVerificationApp2", "FAF0036");
				}			
			}

			#endregion

			#region Checkbox confirms

			// Property Purchase Incentives checkbox
			if (AgreeToDeclaration != "1")
			{
				Utils.AddToHash(results, "AgreeToDeclaration", "FAF0023");
			}

			// An empty incentives answer is reported under its dotted nested-field key.
			if (xmlData.IsNullOrEmpty(Property.WillReceivePurchaseIncentives))
			{
				Utils.AddToHash(results, "Property.WillReceivePurchaseIncentives", "FAF0038");
			}

            // Flat checks apply to property types "2" and "4" when the former authority flag is
            // "1". Deck access adds FAF0024, and more than 3 levels (for example 4) adds FAF0040.
            // FlatDetails must be set for these types.
            if (propertyDetails.PropertyType == "2" || propertyDetails.PropertyType == "4")
            {
                if (propertyDetails.FormerLocalAuthorityMODOrHousingAuthority == "1" && propertyDetails.FlatDetails.DeckAccess == "1")
                {
                    Utils.AddToHash(results, "Property.FlatDetails.DeckAccess", "FAF0024");
                }
            }

            if (propertyDetails.PropertyType == "2" || propertyDetails.PropertyType == "4")
            {
                if (propertyDetails.FormerLocalAuthorityMODOrHousingAuthority == "1" && Utils.ConvertToInt(propertyDetails.FlatDetails.NumberOfLevels, 0) > 3)
                {
                    Utils.AddToHash(results, "Property.FlatDetails.NumberOfLevels", "FAF0040");
                }
            }

            // Makes the owner-occupation percentage mandatory for any former-authority property,
            // whatever its type.
            if (propertyDetails.FormerLocalAuthorityMODOrHousingAuthority == "1")
            {
                Utils.AddToHash(results, "Property.FlatDetails.PercentageOfOwnerOccupationInBlock", "MANDATORY_OVERRIDE");
            }

			// Guarantor checkbox
			if (AgreeToGuarantorForm != "1")
			{
				Utils.AddToHash(results, "AgreeToGuarantorForm", "FAF0033");
			}

            //Not redeemed 
            if (!GetBoolFromString(IsRedeemed))
            {
                // we need YN status
                Utils.AddToHash(results, "IsRedeemedYN", "MANDATORY_OVERRIDE");
                // Each field is first marked mandatory for the caller and then reported with E0001
                // if it is empty. MortgagePlan "5" also requires the details field.
                if (xmlData.IsNullOrEmpty(IsRedeemedYN))
                {
                    Utils.AddToHash(results, "IsRedeemedYN", "E0001");
                }

                Utils.AddToHash(results, "MortgagePlan", "MANDATORY_OVERRIDE");
                if (xmlData.IsNullOrEmpty(MortgagePlan))
                {
                    Utils.AddToHash(results, "MortgagePlan", "E0001");
                }

                if (MortgagePlan == "5")
                {
                    Utils.AddToHash(results, "MortgagePlanDetails", "MANDATORY_OVERRIDE");
                    if (xmlData.IsNullOrEmpty(MortgagePlanDetails))
                    {
                        Utils.AddToHash(results, "MortgagePlanDetails", "E0001");
                    }
                }
            }

            DateTime dRedemptionDate;
            // Checked only when the property is marked redeemed and the date parses. If the date
            // plus the redemption period in months falls before today, E0114 is added. For
            // example, a redemption 8 months ago with a 6-month period ends 2 months ago.
            if (isRedeemed == "1" && DateTime.TryParse(redemptionDate, out dRedemptionDate))
            {
                var redemptionDateCopy = new DateTime(dRedemptionDate.Ticks);
                var redemptionPeriodInMonths = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(DorraBex.Offline.Storage.ReferenceDataManager.REDEMPTION_PERIOD);
                if (redemptionDateCopy.AddMonths(redemptionPeriodInMonths).Date < DateTime.Today.Date)
                {
                    Utils.AddToHash(results, "RedemptionDate", "E0114");
                }
            }

            // Location "2" combined with tenure "1" adds a halt code on the tenure field.
            if (Property.Location == "2" && Property.Tenure == "1")
            {
                Utils.AddToHash(results, "Property.Tenure", "HALT015");
            }

            // The broker address is always checked. Each administrator address is checked only
            // when its user id is non-empty and not "{null}" in any letter case.
            if (!EmailValidationHelper.IsValidBrokerEmail(BrokerEmailAddress))
            {
                Utils.AddToHash(results, "BrokerEmailAddress", "E0140");
            }

            if ((!string.IsNullOrEmpty(Administrator1UserId)) && (Administrator1UserId.ToLower() != "{null}") && (!EmailValidationHelper.IsValidBrokerEmail(Administrator1EmailAddress)))
            {
                Utils.AddToHash(results, "Administrator1EmailAddress", "E0140");
            }

            if ((!string.IsNullOrEmpty(Administrator2UserId)) && (Administrator2UserId.ToLower() != "{null}") && (!EmailValidationHelper.IsValidBrokerEmail(Administrator2EmailAddress)))
            {
                Utils.AddToHash(results, "Administrator2EmailAddress", "E0140");
            }
            
            if ((!string.IsNullOrEmpty(Administrator3UserId)) && (Administrator3UserId.ToLower() != "{null}") && (!EmailValidationHelper.IsValidBrokerEmail(Administrator3EmailAddress)))
            {
                Utils.AddToHash(results, "Administrator3EmailAddress", "E0140");
            }

            // E0141 is added only when there are fees, some are unpaid, and none has been
            // overridden by hand.
            if (Fees.HaveFees && Fees.HaveNotPaidFees && Fees.HaveNotManuallyOverridden)
            {
                Utils.AddToHash(results, "Fees.FeesCollected", "E0141");
            }



            // Loan type "1" with purpose "2" may not use repayment methods "1" or "3". The array
            // carries the code alone.
            if ((repaymentMethod == "1" || repaymentMethod == "3") && purposeOfLoan == "2" && loanType == "1")
            {
                Utils.AddToHash(results, "RepaymentMethod", new string[] { "RESI011" });
            }

            // The helper receives this validator and the results table and may add its own codes.
            LtvValidator.LimitedLtvWhenNotPrimaryResidence(this, results, 0, false);

            // Additional-borrowing rules run last, on the property's additional borrowing and
            // explained amounts.
            AdditionalBorrowing.ValidateAdditionalBorrowing(results, "Property.", this.Property.AdditionalBorrowingAmount, this.Property.AdditionalExplainedAmount);
		}
        
		#endregion

		#region Properties
		/// <summary>
		/// Tags the list with FAFApplicantValidator, the type Validate casts its first two entries
		/// to.
		/// </summary>
		[ValidatorType(typeof(FAFApplicantValidator))]
		public ArrayList Applicants
		{
			set { applicants = value; }
			get { return applicants; }
		}

        /// <summary>
        /// Created in the constructor. Validate reads its three fee flags, so it must not be set to
        /// null before validation.
        /// </summary>
        public FeesToPayValidator Fees { get; set; }

		public string ApplicationReferenceNumber
		{
			set { applicationReferenceNumber = value; }
			get { return applicationReferenceNumber; }
		}

		public string KFIReference
		{
			set { kfiReference = value; }
			get { return kfiReference; }
		}

		public string JointApplication
		{
			set { jointApplication = value; }
			get { return jointApplication; }
		}
		/// <summary>
		/// Value "2" selects the remortgage secured limits. "1" together with purpose "2" restricts
		/// repayment methods "1" and "3".
		/// </summary>
		public string LoanType
		{
			set { loanType = value; }
			get { return loanType; }
		}

		public string IsSharedOwnership
		{
			set { isSharedOwnership = value; }
			get { return isSharedOwnership; }
		}

        public string IsCustomBuild { get; set; }


		public string IdentityVerified
		{
			set { identityVerified = value; }
			get { return identityVerified; }
		}
		/// <summary>
		/// May be empty on input. After Validate it can hold the derived "4" or "6".
		/// </summary>
		public string ProductType
		{
			set { productType = value; }
			get { return productType; }
		}
		public string CurrentDate
		{
			set { currentDate = value; }
			get { return currentDate; }
		}
		public string AffordabilityConfirmation
		{
			set { affordabilityConfirmation = value; }
			get { return affordabilityConfirmation; }
		}
		public string MonthlyMortgagePaymentWith1PcIncreaseAtSVR
		{
			set { monthlyMortgagePaymentWith1PcIncreaseAtSVR = value; }
			get { return monthlyMortgagePaymentWith1PcIncreaseAtSVR; }
		}
		public string AmountAvailableForMortgage
		{
			set { amountAvailableForMortgage = value; }
			get { return amountAvailableForMortgage; }
		}
		public string SecuredLoanAmount
		{
			set { securedLoanAmount = value; }
			get { return securedLoanAmount; }
		}
		/// <summary>
		/// Read both as text (empty, "{null}" and zero checks) and as numbers, so its format
		/// affects several rules.
		/// </summary>
		public string UnsecuredAmount
		{
			set { unsecuredAmount = value; }
			get { return unsecuredAmount; }
		}
		public string RTBDiscount
		{
			set { rtbDiscount = value; }
			get { return rtbDiscount; }
		}
		/// <summary>
		/// Compared in years against limits derived from months.
		/// </summary>
		public string SecuredLoanTerm
		{
			set { securedLoanTerm = value; }
			get { return securedLoanTerm; }
		}
		public string UnsecuredLoanTerm
		{
			set { unsecuredLoanTerm = value; }
			get { return unsecuredLoanTerm; }
		}
		public string TotalLoan
		{
			set { totalLoan = value; }
			get { return totalLoan; }
		}
        // For Incorrect mortgage
        public string IsLeaseBasedOnPost2010HCA { get; set; }


        public string PurchasePercentage { get; set; }

        public string PurchasePricePortion { get; set; }

        public string MortgageAmountRequired { get; set; }


		public string HomePurchasePrice
		{
			set { homePurchasePrice = value; }
			get { return homePurchasePrice; }
		}

        public string LandPurchasePrice { get; set; }

        public string BuildCost { get; set; }

		public string RepaymentMethod
		{
			set { repaymentMethod = value; }
			get { return repaymentMethod; }
		}
		public string MortgageProduct
		{
			set { mortgageProduct = value; }
			get { return mortgageProduct; }
		}
		public string InterestRate
		{
			set { interestRate = value; }
			get { return interestRate; }
		}

		public string ExchangeDate
		{
			set { exchangeDate = value; }
			get { return exchangeDate; }
		}


		public string HadMortgageApplicationDeclinedInLast6Months
		{
			set { hadMortgageApplicationDeclinedInLast6Months = value; }
			get { return hadMortgageApplicationDeclinedInLast6Months; }
		}
		[ValidatorType(typeof(DepositValidator))]
		public ArrayList DepositDetails
		{
			set { depositDetails = value; }
			get { return depositDetails; }
		}


		public string PurposeOfLoan
		{
			set { purposeOfLoan = value; }
			get { return purposeOfLoan; }
		}
		public string PreviousMortgageApplicationWhoMadeApplication
		{
			set { previousMortgageApplicationWhoMadeApplication = value; }
			get { return previousMortgageApplicationWhoMadeApplication; }
		}
		public string PreviousMortgageApplicationDetails
		{
			set { previousMortgageApplicationDetails = value; }
			get { return previousMortgageApplicationDetails; }
		}
		[ValidatorType(typeof(BankDetailsValidator))]
		public BankDetailsValidator ApplicantBankDetails
		{
			set { applicantBankDetails = value; }
			get { return applicantBankDetails; }
		}

		public string OriginalPurchasePrice
		{
			set { originalPurchasePrice = value; }
			get { return originalPurchasePrice; }
		}

		public string LoanStartedDate
		{
			set { loanStartedDate = value; }
			get { return loanStartedDate; }
		}
		public string InterestOnly
		{
			set { interestOnly = value; }
			get { return interestOnly; }
		}
		public string CapitalAndInterest
		{
			set { capitalAndInterest = value; }
			get { return capitalAndInterest; }
		}
		[ValidatorType(typeof(PropertyValidator))]
		public PropertyValidator Property
		{
			// Validate reads Property and its FlatDetails without null checks, so this must stay
			// non-null.
			set { propertyDetails = value; }
			get { return propertyDetails; }
		}
		public string UseDorraBexSolicitor
		{
			set { useDorraBexSolicitor = value; }
			get { return useDorraBexSolicitor; }
		}

		[ValidatorType(typeof(SolicitorValidator))]
		public SolicitorValidator Solicitor
		{
			set { solicitor = value; }
			get { return solicitor; }
		}

		[ValidatorType(typeof(PremiumValidator))]
		public PremiumValidator PremiumFee 
		{ 
			set { premiumFee = value; }
			get { return premiumFee; }
		}

		public string PayByDirectDebit
		{
			set { payByDirectDebit = value; }
			get { return payByDirectDebit; }
		}
		public string OnlineDirectDebit
		{
			set { onlineDirectDebit = value; }
			get { return onlineDirectDebit; }
		}

		public string DirectDebitDetails
		{
			set { directDebitDetails = value; }
			get { return directDebitDetails; }
		}
		public string ConfirmIDs
		{
			set { confirmIDs = value; }
			get { return confirmIDs; }
		}
		public string ConfirmIDsApp2
		{
			set { confirmIDsApp2 = value; }
			get { return confirmIDsApp2; }
		}

		public string NameVerificationApp1
		{
			set { nameVerificationApp1 = value; }
			get { return nameVerificationApp1; }
		}
		public string AddressVerificationApp1
		{
			set { addressVerificationApp1 = value; }
			get { return addressVerificationApp1; }
		}
		public string NameVerificationApp2
		{
			set { nameVerificationApp2 = value; }
			get { return nameVerificationApp2; }
		}
		public string AddressVerificationApp2
		{
			set { addressVerificationApp2 = value; }
			get { return addressVerificationApp2; }
		}
		public string AgreeToDeclaration
		{
			set { agreeToDeclaration = value; }
			get { return agreeToDeclaration; }
		}
		public string SendDetailsInPost
		{
			set { sendDetailsInPost = value; }
			get { return sendDetailsInPost; }
		}
		public string KFIMortgageProduct
		{
			set { kfiMortgageProduct = value; }
			get { return kfiMortgageProduct; }
		}
		public string KFISecuredLoanAmount
		{
			set { kfiSecuredLoanAmount = value; }
			get { return kfiSecuredLoanAmount; }
		}
		public string KFIUnsecuredLoanAmount
		{
			set { kfiUnsecuredLoanAmount = value; }
			get { return kfiUnsecuredLoanAmount; }
		}
		public string KFISecuredTerm
		{
			set { kfiSecuredTerm = value; }
			get { return kfiSecuredTerm; }
		}
		public string KFIUnsecuredTerm
		{
			set { kfiUnsecuredTerm = value; }
			get { return kfiUnsecuredTerm; }
		}
		public string KFISubmissionDate
		{
			set { kfiSubmissionDate = value; }
			get { return kfiSubmissionDate; }
		}
		public string KFIPurchasePrice
		{
			set { kfiPurchasePrice = value; }
			get { return kfiPurchasePrice; }
		}
		public string KFILocationOfProperty
		{
			set { kfiLocationOfProperty = value; }
			get { return kfiLocationOfProperty; }
		}
		public string KFIIsExternal
		{
			set { kfiIsExternal = value; }
			get { return kfiIsExternal; }
		}
		public string KFIRepaymentMethod
		{
			set { kfiRepaymentMethod = value; }
			get { return kfiRepaymentMethod; }
		}
		public string SecuredAmountAllowed
		{
			set { securedAmountAllowed = value; }
			get { return securedAmountAllowed; }
		}
		public string UnsecuredAmountAllowed
		{
			set { unsecuredAmountAllowed = value; }
			get { return unsecuredAmountAllowed; }
		}
		public string TotalBorrowingAllowed
		{
			set { totalBorrowingAllowed = value; }
			get { return totalBorrowingAllowed; }
		}


		public string UseRemortgageService
		{
			set { useRemortgageService = value; }
			get { return useRemortgageService; }
		}
		public string Arrange
		{
			set { arrange = value; }
			get { return arrange; }
		}
		public string Porting
		{
			set { porting = value; }
			get { return porting; }
		}
		public string Admin
		{
			set { admin = value; }
			get { return admin; }
		}
		public string Valuation
		{
			set { valuation = value; }
			get { return valuation; }
		}
		public string Insurance
		{
			set { insurance = value; }
			get { return insurance; }
		}

		#region Existing Plan details
		public string DateStartedPlan1
		{
			set { dateStartedPlan1 = value; }
			get { return dateStartedPlan1; }
		}

		public string DateStartedPlan2
		{
			set { dateStartedPlan2 = value; }
			get { return dateStartedPlan2; }
		}
		public string DateStartedPlan3
		{
			set { dateStartedPlan3 = value; }
			get { return dateStartedPlan3; }
		}
		public string MaturityDatePlan1
		{
			set { maturityDatePlan1 = value; }
			get { return maturityDatePlan1; }
		}
		public string MaturityDatePlan2
		{
			set { maturityDatePlan2 = value; }
			get { return maturityDatePlan2; }
		}
		public string MaturityDatePlan3
		{
			set { maturityDatePlan3 = value; }
			get { return maturityDatePlan3; }
		}
		#endregion
		public string MaxEIMSecuredLoanAmount
		{
			set { maxEIMSecuredLoanAmount = value; }
			get { return maxEIMSecuredLoanAmount; }
		}
		public string MaxEIMUnsecuredLoanAmount
		{
			set { maxEIMUnsecuredLoanAmount = value; }
			get { return maxEIMUnsecuredLoanAmount; }
		}
		/// <summary>
		/// Read through GetBoolFromString, so only "1" switches on the porting rules.
		/// </summary>
		public string IsPorting
		{
			set { isPorting = value; }
			get { return isPorting; }
		}
		public string IsRedeeming
		{
			set { isRedeeming = value; }
			get { return isRedeeming; }
		}
		public string AllowsUnsecured
		{
			set { allowsUnsecured = value; }
			get { return allowsUnsecured; }
		}
		/// <summary>
		/// Optional. When present it is added to the new unsecured amount for the cap and is the
		/// ceiling when porting.
		/// </summary>
		public string ExistingUnsecuredLoan
		{
			set { existingUnsecuredLoan = value; }
			get { return existingUnsecuredLoan; }
		}
		public string MortgagePlanDetails
		{
			set { mortgagePlanDetails = value; }
			get { return mortgagePlanDetails; }
		}
		public string MortgagePlan
		{
			set { mortgagePlan = value; }
			get { return mortgagePlan; }
		}

		/// <summary>
		/// Months. Converted to rounded years only for the porting term check.
		/// </summary>
		public string OriginalUnsecuredLoanTerm
        {
            set { originalUnsecuredLoanTerm = value; }
            get { return originalUnsecuredLoanTerm; }
        }
        /// <summary>
        /// Used only when productType is empty, to look up the product range.
        /// </summary>
        public string SchemeCode
        {
            set { schemeCode = value; }
            get { return schemeCode; }
        }
		/// <summary>
		/// Anything other than "1" makes the redeemed Y/N answer and the mortgage plan mandatory.
		/// "1" enables the redemption-date check.
		/// </summary>
		public string IsRedeemed
		{
			set { isRedeemed = value; }
			get { return isRedeemed; }
		}
		public string IsRedeemedYN
		{
			set { isRedeemedYN = value; }
			get { return isRedeemedYN; }
		}

		[ValidatorType(typeof(FAFAddressValidator))]
		public FAFAddressValidator RemortgageLenderAddress
		{
			set { remortgageLenderAddress = value; }
			get { return remortgageLenderAddress; }
		}
        public string RedemptionDate
        {
            set { redemptionDate = value; }
            get { return redemptionDate; }
        }

        public string AgreeToGuarantorForm
        {
            set { agreeToGuarantorForm = value; }
            get { return agreeToGuarantorForm; }
        }

		public string BrokerEmailAddress
		{
			get { return _brokerEmailAddress; }
			set { _brokerEmailAddress = value; }
		}

		public string Administrator1EmailAddress
		{
			set { _administrator1EmailAddress = value; }
			get { return _administrator1EmailAddress; }
		}

		public string Administrator2EmailAddress
		{
			set { _administrator2EmailAddress = value; }
			get { return _administrator2EmailAddress; }
		}

		public string Administrator3EmailAddress
		{
			set { _administrator3EmailAddress = value; }
			get { return _administrator3EmailAddress; }
		}

		public string Administrator1UserId
		{
			set { _administrator1UserId = value; }
			get { return _administrator1UserId; }
		}

		public string Administrator2UserId
		{
			set { _administrator2UserId = value; }
			get { return _administrator2UserId; }
		}

		public string Administrator3UserId
		{
			set { _administrator3UserId = value; }
			get { return _administrator3UserId; }
		}

                #region Passthrough properties to keep RP2 happy
                /// <summary>
                /// Validate reads none of these values. They only carry data set on the validator.
                /// </summary>
                public string OutgoingTaxUtilities { get; set; }
                public string OutgoingHousekeeping { get; set; }
                public string OutgoingInvestInsure { get; set; }
                public string OutgoingChildcare { get; set; }
                public string OutgoingTravel { get; set; }
                public string OutgoingChildMaint { get; set; }
                public string SharedOwnershipRent { get; set; }
                #endregion
		#endregion
	}
}
