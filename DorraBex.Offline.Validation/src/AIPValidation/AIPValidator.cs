/*
 * Validates an application whose answers are held as string flags and lists of child validators,
 * and records error codes and MANDATORY_OVERRIDE markers in a results Hashtable under field-path
 * keys such as "Properties[0].SecuredLoan". Validate first copies application-level flags
 * (buy-to-let, shared ownership, custom build, unsecured allowance) onto each property and
 * applicant. It then runs the buy-to-let checks, the unsecured-amount limits for every property,
 * the redemption and mortgage-plan requirements, and a check on how old the redemption date is.
 * Limits come from ReferenceDataManager system parameters and from the refData XML.
 */
using System;
using System.Collections;
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.AIPValidation
{
    #region AIPValidator

    [Serializable()]
    public class AIPValidator : Validator
    {
        #region private members

        /// <summary>
        /// Every flag field below holds text, and the code counts a flag as yes only when it equals
        /// "1"; any other value, including null, counts as no.
        /// </summary>
        private string pNumber;
        private string isBTL;
        private string illustrationType;
        private string haveExistingBTLs;
        private string resiLoanType;
        private string isSharedOwnership;
        private string applicationReferenceNumber;
        private string kfiReference;
        private string jointApplication;
        private string hasApplicantEver;
        private string rtbDiscount;
        /// <summary>
        /// Validate casts the elements of Applicants, ExistingBtl and Properties to the types their
        /// ValidatorType attributes name. It does not read the credit, IVA, repossession or
        /// maintenance lists.
        /// </summary>
        private ArrayList applicants;
        private ArrayList existingbtl;
        private ArrayList creditDetails;
        private ArrayList ivaDetails;
        private ArrayList repossessionDetails;
        private ArrayList maintainenceDetails;
        private string isPorting;
        private string allowsUnsecured;
        private string existingUnsecuredLoan;
        private string mortgagePlanDetails;
        private string mortgagePlan;
        private string isRedeemed;
        private string isRedeemedYN;
        private string existingAccountCompletionDate;
        private string redemptionDate;
        private ArrayList properties;
        #endregion

        #region constructor

        /// <summary>
        /// Starts every list empty, so when no children were supplied the loops in Validate run
        /// zero times instead of dereferencing null.
        /// </summary>
        public AIPValidator()
        {
            this.applicants = new ArrayList();
            this.existingbtl = new ArrayList();
            this.properties = new ArrayList();
            this.creditDetails = new ArrayList();
            this.ivaDetails = new ArrayList();
            this.repossessionDetails = new ArrayList();
            this.maintainenceDetails = new ArrayList();
        }
        #endregion

        #region Validate

        [CustomValidation()]
        public override void Validate(Hashtable results, System.Xml.XmlNode refData)
        {
            // Only the exact string "1" selects buy-to-let; null, "", "0" or "true" all give the
            // residential path, so exactly one of btl and resi is true.
            bool btl = this.isBTL == "1" ? true : false;
            bool resi = !btl;
            Storage.FormIllustration.IFormIllustration formIllustration = null;

            if (btl)
            {
                formIllustration = new Storage.FormIllustration.Types.BtlDip();
            }

            if (resi)
            {
                formIllustration = new Storage.FormIllustration.Types.ResiDip();
            }
            System.Xml.XmlNode unsecuredRef = refData.SelectSingleNode("/referencedata/system_parameters/product_filter_rules/product[@id='4']/unsecured_loan");
            // Absolute ceiling on unsecured borrowing; the percentage-based cap worked out per
            // property is clamped to this value.
            float maxAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.RESI_MAX_UNSECURED_LOAN);
            // max_pc is a percentage of the purchase price. If the product id 4 node is absent,
            // SelectSingleNode returns null and this dereference throws; a non-numeric max_pc
            // makes float.Parse throw.
            float maxAmountPercent = float.Parse(unsecuredRef.Attributes["max_pc"].Value);

            // Picks the wording argument for BTLDIP007: "either" for a joint application, "the"
            // otherwise.
            bool jointApp = this.jointApplication == "1" ? true : false;

            // Pushes application-level flags onto each property before any per-property rule runs,
            // then applies the LTV limit with the property's index and buy-to-let flag.
            for (int itemCount = 0; itemCount < this.properties.Count; itemCount++)
            {
                AIPPropertyValidator propertyItem = this.properties[itemCount] as AIPPropertyValidator;
                propertyItem.IsBuyToLet = isBTL == "1" ? true : false;
                propertyItem.IsSharedOwnership = this.IsSharedOwnership;
                propertyItem.IsCustomBuild = this.IsCustomBuild;
                LtvValidator.LimitedLtvWhenNotPrimaryResidence(this, results, itemCount, propertyItem.IsBuyToLet);
            }

            // An answer of "1" and a missing answer both record E0158; only a non-empty value
            // other than "1" passes.
            if (this.HasApplicantEver == "1" || xmlData.IsNullOrEmpty(this.HasApplicantEver))
            {
                Utils.AddToHash(results, "HasApplicantEver", new string[] { "E0158" });
            }

            // Buy-to-let only: marks every applicant as BTL, then checks the existing-BTL question
            // and each property's eligibility and loan limits.
            if (isBTL == "1")
            {
                foreach (AIPApplicantValidator applicant in this.applicants)
                {
                    applicant.IsBtl = true;
                }

                // An empty answer records BTLDIP007, and any answer records MANDATORY_OVERRIDE
                // under the same key instead, so exactly one of the two is added.
                if (xmlData.IsNullOrEmpty(this.haveExistingBTLs))
                {
                    Utils.AddToHash(results, "HaveExistingBTLs", new string[] { "BTLDIP007", jointApp ? "either" : "the" });
                }
                else
                {
                    Utils.AddToHash(results, "HaveExistingBTLs", "MANDATORY_OVERRIDE");
                }


                for (int i = 0; i < this.properties.Count; i++)
                {
                    AIPPropertyValidator property = this.properties[i] as AIPPropertyValidator;
                    double propValue = Utils.ConvertToDouble(property.HomePurchasePrice, 0);
                    // Shared ownership, self build and occupation by a relative each disqualify a
                    // buy-to-let property, and each has its own code.
                    if (property.SharedOwnership == "1")
                    {
                        Utils.AddToHash(results, "Properties[" + i.ToString() + "].SharedOwnership", "BTLDIP005");
                    }

                    if (property.SelfBuild == "1")
                    {
                        Utils.AddToHash(results, "Properties[" + i.ToString() + "].SelfBuild", "BTLDIP031");
                    }

                    if (property.RelativeOccupy == "1")
                    {
                        Utils.AddToHash(results, "Properties[" + i.ToString() + "].RelativeOccupy", "BTLDIP032");
                    }

                    // Read inside the loop, but it is the same parameter on every iteration.
                    int minPropertyValue = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MIN_PROPERTY_VALUE");
                    // A missing price is not reported here. With a minimum of 50000, a price of
                    // 40000 records KFI0034, with the minimum formatted with group separators as
                    // its argument.
                    if (!xmlData.IsNullOrEmpty(property.HomePurchasePrice) && propValue < minPropertyValue)
                    {
                        Utils.AddToHash(results, "Properties[" + i.ToString() + "].HomePurchasePrice", new string[] { "KFI0034", minPropertyValue.ToString("N0") });
                    }

                    //Min and max secured loan checks :start
                    int propertySecuredLoan = Utils.ConvertToInt(property.SecuredLoan);
                    // LoanType "2" selects the remortgage limits and any other value the new-loan
                    // limits. Because of the else-if, a loan is reported against at most one
                    // bound: with min 25000 and max 1000000, a loan of 10000 gives BTLDIP016 only.
                    int minSecuredLoan = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("2".Equals(property.LoanType) ? "BTL_MIN_REMORTGAGE_SECURED_LOAN_AMOUNT" : "BTL_MIN_NEW_LOAN_SECURED_LOAN_AMOUNT");
                    int maxSecuredLoan = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("2".Equals(property.LoanType) ? "BTL_MAX_REMORTGAGE_SECURED_LOAN_AMOUNT" : "BTL_MAX_NEW_LOAN_SECURED_LOAN_AMOUNT");
                    if (propertySecuredLoan < minSecuredLoan)
                    {
                        Utils.AddToHash(results, "Properties[" + i.ToString() + "].SecuredLoan", new string[] { "BTLDIP016", minSecuredLoan.ToString("N0") });
                    }
                    else if (propertySecuredLoan > maxSecuredLoan)
                    {
                        Utils.AddToHash(results, "Properties[" + i.ToString() + "].SecuredLoan", new string[] { "BTLDIP017", maxSecuredLoan.ToString("n0") });
                    }
                    //Min and max secured loan checks :end
                }


                // Only the first ExistingBtl entry is checked, and only when the answer is "1"; an
                // empty list adds nothing.
                if (!xmlData.IsNullOrEmpty(this.HaveExistingBTLs) && this.HaveExistingBTLs == "1")
                {
                    if (this.existingbtl.Count > 0)
                    {
                        ExistingBTLValidator existingBtlVal = this.existingbtl[0] as ExistingBTLValidator;
                        // Same pattern as HaveExistingBTLs: empty gives BTLDIP009, otherwise
                        // MANDATORY_OVERRIDE is recorded under that key.
                        if (xmlData.IsNullOrEmpty(existingBtlVal.PayBeforeMortgageStarts))
                        {
                            Utils.AddToHash(results, "ExistingBtl[0].PayBeforeMortgageStarts", "BTLDIP009");
                        }
                        else
                        {
                            Utils.AddToHash(results, "ExistingBtl[0].PayBeforeMortgageStarts", "MANDATORY_OVERRIDE");
                        }
                    }
                }
            }

            // Applies the unsecured-loan limits to every property, buy-to-let or residential,
            // after copying AllowsUnsecured onto each.
            for (int i = 0; i < this.properties.Count; i++)
            {
                // Unlike the first loop this uses a direct cast, so an element of another type
                // throws InvalidCastException here.
                AIPPropertyValidator property = (AIPPropertyValidator)this.properties[i];
                property.AllowsUnsecured = this.GetBoolFromString(this.AllowsUnsecured);
                // Integer division keeps only whole hundreds of the price before the percentage is
                // applied. Price 200000 with max_pc 15 gives 2000 * 15 = 30000, which stays unless
                // maxAmount is lower.
                float maxUnsecuredAmount = (Utils.ConvertToInt(property.HomePurchasePrice) / 100) * maxAmountPercent;
                int unsecAmount = Utils.ConvertToInt(property.UnsecuredAmount, 0);
                int existingAmt = 0;
                if (maxUnsecuredAmount > maxAmount)
                {
                    maxUnsecuredAmount = maxAmount;
                }
                // An absent or empty ExistingUnsecuredLoan leaves existingAmt at 0.
                if (ExistingUnsecuredLoan != null && ExistingUnsecuredLoan.Length > 0)
                {
                    existingAmt = Utils.ConvertToInt(ExistingUnsecuredLoan);
                }

                // Skipped for a redeeming property. Product type 6 always gets this limit; other
                // products get it only when AllowsUnsecured is "1". A request of 20000 plus an
                // existing 15000 makes 35000, above a 30000 cap, so AIP0055 is recorded with the
                // system maximum, not the computed cap, as its argument.
                if (!this.GetBoolFromString(property.IsRedeeming))
                {
                    if (property.ProductType == "6" || (property.ProductType != "6" && this.GetBoolFromString(this.AllowsUnsecured)))
                    {
                        //This is a correct comparison because (sum of unsecured loans) + (resi existing unsecured loan + pbc customer borrowing) must be greater than maxunsecured amount
                        if (unsecAmount + existingAmt > maxUnsecuredAmount)
                        {
                            Utils.AddToHash(results, "Properties[" + i.ToString() + "].UnsecuredAmount", new string[] { "AIP0055", ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.RESI_MAX_UNSECURED_LOAN).ToString("n0") });
                        }
                    }
                }
                // Porting check for products other than 6 when unsecured borrowing is allowed: a
                // positive request above the existing unsecured amount, such as 12000 against
                // 10000, records AIP0056. It runs whether or not the property is redeeming and can
                // add to the same key as AIP0055.
                if (property.ProductType != "6")
                {
                    if (this.GetBoolFromString(this.AllowsUnsecured))
                    {
                        if (this.GetBoolFromString(this.IsPorting))
                        {
                            if (unsecAmount > 0)
                            {
                                if (unsecAmount > existingAmt)
                                {
                                    //This is a different comparison because we are trying to determine whether unsecured amount is still valid with the new existing unsecured value
                                    Utils.AddToHash(results, "Properties[" + i.ToString() + "].UnsecuredAmount", "AIP0056");
                                }
                            }
                        }
                    }
                }

            }
            // Copies the application-level completion date onto each applicant.
            foreach (AIPApplicantValidator applicant in this.applicants)
            {
                applicant.ExistingAccountCompletionDate = this.ExistingAccountCompletionDate;
            }

            // When IsRedeemed is not "1", IsRedeemedYN and MortgagePlan are required, and plan "5"
            // also requires MortgagePlanDetails. Each field first gets MANDATORY_OVERRIDE, then
            // E0001 under the same key if it is empty.
            if (!this.GetBoolFromString(this.IsRedeemed))
            {
                Utils.AddToHash(results, "IsRedeemedYN", "MANDATORY_OVERRIDE");
                if (xmlData.IsNullOrEmpty(this.IsRedeemedYN))
                {
                    Utils.AddToHash(results, "IsRedeemedYN", "E0001");
                }

                Utils.AddToHash(results, "MortgagePlan", "MANDATORY_OVERRIDE");
                if (xmlData.IsNullOrEmpty(this.MortgagePlan))
                {
                    Utils.AddToHash(results, "MortgagePlan", "E0001");
                }
                if (this.MortgagePlan == "5")
                {
                    Utils.AddToHash(results, "MortgagePlanDetails", "MANDATORY_OVERRIDE");
                    if (xmlData.IsNullOrEmpty(this.MortgagePlanDetails))
                    {
                        Utils.AddToHash(results, "MortgagePlanDetails", "E0001");
                    }
                }
            }

            DateTime parsedRedemptionDate;
            // Runs only for redeemed accounts with a date that parses, so an empty or unparseable
            // RedemptionDate adds no error. The date plus REDEMPTION_PERIOD months must not fall
            // before today: with a period of 6, a redemption seven months ago records E0114 and
            // one five months ago does not.
            if (this.isRedeemed == "1" && DateTime.TryParse(this.redemptionDate, out parsedRedemptionDate))
            {
                if (parsedRedemptionDate.AddMonths(ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.REDEMPTION_PERIOD)).Date < DateTime.Today.Date)
                {
                    Utils.AddToHash(results, "RedemptionDate", "E0114");
                }
            }
        }
        /// <summary>
        /// Only the exact string "1" gives true; null, "Y", "true" and "0" all give false.
        /// </summary>
        private bool GetBoolFromString(string value)
        {
            if (value == "1")
            {
                return true;
            }

            return false;
        }

        #endregion

        #region public members

        public string IsBTL
        {
            get
            {
                return this.isBTL;
            }
            set
            {
                this.isBTL = value;
            }
        }

        public string IllustrationType
        {
            get
            {
                return this.illustrationType;
            }
            set
            {
                this.illustrationType = value;
            }
        }

        public string Route { get; set; }

        public string PNumber
        {
            get
            {
                return this.pNumber;
            }
            set
            {
                this.pNumber = value;
            }
        }

        public string HaveExistingBTLs
        {
            get
            {
                return this.haveExistingBTLs;
            }
            set
            {
                this.haveExistingBTLs = value;
            }
        }

        public string ApplicationReferenceNumber
        {
            get
            {
                return this.applicationReferenceNumber;
            }
            set
            {
                this.applicationReferenceNumber = value;
            }
        }

        public string KFIReference
        {
            get
            {
                return this.kfiReference;
            }
            set
            {
                this.kfiReference = value;
            }
        }

        public string RTBDiscount
        {
            get
            {
                return this.rtbDiscount;
            }
            set
            {
                this.rtbDiscount = value;
            }
        }

        public string JointApplication
        {
            get
            {
                return this.jointApplication;
            }
            set
            {
                this.jointApplication = value;
            }
        }

        public string EitherAppIsGuarantor { get; set; }

        public string UpfrontPrimaryResidence { get; set; }

        /// <summary>
        /// Validate records E0158 unless this is non-empty and not "1".
        /// </summary>
        public string HasApplicantEver
        {
            get
            {
                return this.hasApplicantEver;
            }
            set
            {
                this.hasApplicantEver = value;
            }
        }

        /// <summary>
        /// Names AIPApplicantValidator, the type Validate casts each applicant to.
        /// </summary>
        [ValidatorType(typeof(AIPApplicantValidator))]
        public ArrayList Applicants
        {
            get
            {
                return this.applicants;
            }
            set
            {
                this.applicants = value;
            }
        }

        /// <summary>
        /// Validate inspects only the first element, and only when HaveExistingBTLs is "1".
        /// </summary>
        [ValidatorType(typeof(ExistingBTLValidator))]
        public ArrayList ExistingBtl
        {
            get
            {
                return this.existingbtl;
            }
            set
            {
                this.existingbtl = value;
            }
        }

        [ValidatorType(typeof(CreditValidator))]
        public ArrayList CreditDetails
        {
            get
            {
                return this.creditDetails;
            }
            set
            {
                this.creditDetails = value;
            }
        }

        [ValidatorType(typeof(IvaValidator))]
        public ArrayList Iva
        {
            get
            {
                return this.ivaDetails;
            }
            set
            {
                this.ivaDetails = value;
            }
        }

        /// <summary>
        /// Uses CreditValidator as its element type, as do CreditDetails and Maintainence.
        /// </summary>
        [ValidatorType(typeof(CreditValidator))]
        public ArrayList Repossession
        {
            get
            {
                return this.repossessionDetails;
            }
            set
            {
                this.repossessionDetails = value;
            }
        }

        [ValidatorType(typeof(CreditValidator))]
        public ArrayList Maintainence
        {
            get
            {
                return this.maintainenceDetails;
            }
            set
            {
                this.maintainenceDetails = value;
            }
        }

        /// <summary>
        /// Each element must be an AIPPropertyValidator; Validate writes flags into the elements as
        /// well as reading them.
        /// </summary>
        [ValidatorType(typeof(AIPPropertyValidator))]
        public ArrayList Properties
        {
            get
            {
                return this.properties;
            }
            set
            {
                this.properties = value;
            }
        }

        public string ResiLoanType
        {
            get
            {
                return this.resiLoanType;
            }
            set
            {
                this.resiLoanType = value;
            }
        }

        public string IsSharedOwnership
        {
            get
            {
                return this.isSharedOwnership;
            }
            set
            {
                this.isSharedOwnership = value;
            }
        }

        /// <summary>
        /// Copied onto every property at the start of Validate.
        /// </summary>
        public string IsCustomBuild { get; set; }

        public string IsPorting
        {
            get
            {
                return this.isPorting;
            }
            set
            {
                this.isPorting = value;
            }
        }

        /// <summary>
        /// When "1", products other than 6 are held to the unsecured cap and, when porting, to the
        /// existing unsecured amount.
        /// </summary>
        public string AllowsUnsecured
        {
            get
            {
                return this.allowsUnsecured;
            }
            set
            {
                this.allowsUnsecured = value;
            }
        }

        /// <summary>
        /// Parsed as an integer and added to each property's requested unsecured amount before it
        /// is compared with the cap.
        /// </summary>
        public string ExistingUnsecuredLoan
        {
            get
            {
                return this.existingUnsecuredLoan;
            }
            set
            {
                this.existingUnsecuredLoan = value;
            }
        }

        public string MortgagePlanDetails
        {
            get
            {
                return this.mortgagePlanDetails;
            }
            set
            {
                this.mortgagePlanDetails = value;
            }
        }

        /// <summary>
        /// Required when IsRedeemed is not "1"; the value "5" also makes MortgagePlanDetails
        /// required.
        /// </summary>
        public string MortgagePlan
        {
            get
            {
                return this.mortgagePlan;
            }
            set
            {
                this.mortgagePlan = value;
            }
        }

        /// <summary>
        /// Chooses between the mortgage-plan requirements (not "1") and the redemption-date age
        /// check ("1").
        /// </summary>
        public string IsRedeemed
        {
            get
            {
                return this.isRedeemed;
            }
            set
            {
                this.isRedeemed = value;
            }
        }
        public string IsRedeemedYN
        {
            get
            {
                return this.isRedeemedYN;
            }
            set
            {
                this.isRedeemedYN = value;
            }
        }
        public string ExistingAccountCompletionDate
        {
            get
            {
                return this.existingAccountCompletionDate;
            }
            set
            {
                this.existingAccountCompletionDate = value;
            }
        }
        /// <summary>
        /// Parsed with DateTime.TryParse, which uses the current culture's date formats.
        /// </summary>
        public string RedemptionDate
        {
            get
            {
                return this.redemptionDate;
            }
            set
            {
                this.redemptionDate = value;
            }
        }

        #endregion
    }

    #endregion

    #region ExistingBTLValidator

    /// <summary>
    /// Holds one existing buy-to-let entry; Validate reads only PayBeforeMortgageStarts, and only
    /// on the first entry.
    /// </summary>
    public class ExistingBTLValidator
    {
        #region private members

        private string payBeforeMortgageStarts;
        private string mortgageAccountNumber;
        private string mortgageApplicationNumber;
        #endregion

        #region public members

        public string PayBeforeMortgageStarts
        {
            get
            {
                return this.payBeforeMortgageStarts;
            }
            set
            {
                this.payBeforeMortgageStarts = value;
            }
        }

        public string MortgageAccountNumber
        {
            get
            {
                return this.mortgageAccountNumber;
            }
            set
            {
                this.mortgageAccountNumber = value;
            }
        }

        public string MortgageApplicationNumber
        {
            get
            {
                return this.mortgageApplicationNumber;
            }
            set
            {
                this.mortgageApplicationNumber = value;
            }
        }

        #endregion
    }

    #endregion
}
