/*
 * Checks a buy-to-let full application held as string-valued fields and lists of sub-validators,
 * and writes error or override codes into a caller-supplied Hashtable keyed by field path. Callers
 * fill the properties, then call Validate. Validate checks the declaration flags, the main
 * property, each entry of Properties (including a loan-to-value limit obtained from
 * LtvValidatorFactory), the first existing buy-to-let entry, the broker and administrator email
 * addresses, and fee collection. Flags are strings compared with "1", so null, empty or any other
 * value counts as not set. Nothing is returned; each failed rule adds its code through
 * Utils.AddToHash.
 */
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Offline.Validation.AIPValidation;
using xmlData = DorraBex.Shared.Utilities.xmlData;
using System;
using System.Xml;
using System.Collections;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Validation.Generic;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Validation.BTLFAFValidation
{
    #region BTLFAFValidator

    /// <summary>
    /// Validates a buy-to-let full application.
    /// </summary>
    [Serializable()]
    public class BTLFAFValidator : Validator
    {
        #region Internal Members

        /// <summary>
        /// Contains the fees payable information.
        /// </summary>
        public DorraBex.Offline.Validation.Generic.FeesToPayValidator Fees { get; set; }

        /// <summary>
        /// Fields keep raw form values as strings; where Validate tests one as a yes/no flag, only
        /// "1" means yes.
        /// </summary>
        private string applicationReferenceNumber;
        private string kfiReference;
        private string haveExistingBTLs;
        /// <summary>
        /// Entries are read as ExistingBTLValidator instances, and Validate looks only at index 0.
        /// </summary>
        private ArrayList existingbtl;
        private string jointApplication;
        private string productType;
        private string currentDate;
        /// <summary>
        /// Read by Validate as FAFApplicantValidator entries: index 0 is the primary applicant, and
        /// index 1 is the partner only when exactly two are present.
        /// </summary>
        private ArrayList applicants;

        private string affordabilityConfirmation;

        private string monthlyMortgagePaymentWith1PcIncreaseAtSVR;

        private string amountAvailableForMortgage;

        private ArrayList previousMortgageApplications;

        /// <summary>
        /// Contains the property details information.
        /// </summary>
        private PropertyValidator propertyDetails;

        /// <summary>
        /// Contains the single premium fee information.
        /// </summary>
        private DorraBex.Offline.Validation.FAFValidation.PremiumValidator premiumFee;

        #region FAF Fields

        private string directDebitDetails;

        private string payByDirectDebit;

        private string confirmIDs;

        private string confirmIDsApp2;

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

        private string hadMortgageApplicationDeclinedInLast6Months;

        private string previousMortgageApplicationWhoMadeApplication;

        private string previousMortgageApplicationDetails;

        #endregion

        /// <summary>
        /// Contains the properties information.
        /// </summary>
        private ArrayList properties;

        #endregion

        #region private properties

        /// <summary>
        /// Backs BrokerEmailAddress, which Validate checks on every call whatever its value.
        /// </summary>
        private string _brokerEmailAddress;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public BTLFAFValidator() : base()
        {
            // All collections and sub-validators start non-null, so Validate can read Count and
            // nested members on a freshly constructed instance; the setters can later replace
            // them.
            propertyDetails = new PropertyValidator();
            existingbtl = new ArrayList();

            applicants = new ArrayList();

            previousMortgageApplications = new ArrayList();

            properties = new ArrayList();

            // Fees must be non-null when Validate runs, because its three flags are read without a
            // null check.
            Fees = new DorraBex.Offline.Validation.Generic.FeesToPayValidator();
            premiumFee = new DorraBex.Offline.Validation.FAFValidation.PremiumValidator();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates all properties.
        /// </summary>
        /// <param name="results">Hashtable of return codes.</param>
        [CustomValidation()]
        public override void Validate(Hashtable results, XmlNode refData)
        {
            #region Validate Application

            IFormIllustration applicationForm = new BtlFaf();

            #endregion

            #region Validate Applicants

            // Both start as fresh validators so they are never null, then are replaced from
            // Applicants when entries exist.
            DorraBex.Offline.Validation.FAFValidation.FAFApplicantValidator applicantPrimary = new DorraBex.Offline.Validation.FAFValidation.FAFApplicantValidator();
            DorraBex.Offline.Validation.FAFValidation.FAFApplicantValidator applicantPartner = new DorraBex.Offline.Validation.FAFValidation.FAFApplicantValidator();

            if (applicants.Count > 0)
            {
                applicantPrimary = (DorraBex.Offline.Validation.FAFValidation.FAFApplicantValidator)applicants[0];
                // With exactly two entries the second becomes the partner; with three or more,
                // applicantPartner keeps its fresh default. Each entry must be a
                // FAFApplicantValidator, since the direct cast throws InvalidCastException
                // otherwise.
                if (applicants.Count == 2)
                {
                    applicantPartner = (DorraBex.Offline.Validation.FAFValidation.FAFApplicantValidator)applicants[1];
                }

            }

            #region Declaration

            // For a joint application ("1") only ConfirmIDsApp2 is required here; otherwise only
            // ConfirmIDs is. Both failures use FAF0025 under different keys; for example, a joint
            // application with ConfirmIDsApp2 = "0" yields ConfirmIDsApp2 → FAF0025.
            if (JointApplication == "1")
            {
                if (ConfirmIDsApp2 != "1")
                {
                    Utils.AddToHash(results, "ConfirmIDsApp2", "FAF0025");
                }
            }
            else if (ConfirmIDs != "1")
            {
                Utils.AddToHash(results, "ConfirmIDs", "FAF0025");
            }

            // Applies to every application; null or any value but "1" adds FAF0023.
            if (AgreeToDeclaration != "1")
            {
                Utils.AddToHash(results, "AgreeToDeclaration", "FAF0023");
            }

            #endregion

            #endregion

            #region Validate Property

            // The main property uses the same codes as each entry in Properties, but its keys
            // start with "Property." rather than "Properties[j].".
            if (this.propertyDetails.SharedOwnership == "1")
            {
                Utils.AddToHash(results, "Property.SharedOwnership", "BTLDIP005");
            }
            if (this.propertyDetails.SelfBuild == "1")
            {
                Utils.AddToHash(results, "Property.SelfBuild", "BTLDIP031");
            }
            // user selects apartment or masionette for property type
            if (this.propertyDetails.PropertyType == "2" || this.propertyDetails.PropertyType == "4")
            {
                // Question 9. Has the property got deck access?
                if (this.propertyDetails.FormerLocalAuthorityMODOrHousingAuthority == "1" && this.propertyDetails.FlatDetails.DeckAccess == "1")
                {
                    // FlatDetails is dereferenced only when the authority flag is "1", because &&
                    // stops at the first false operand.
                    Utils.AddToHash(results, "Property.FlatDetails.DeckAccess", "FAF0024");
                }

            }

            // Previously Authority Maison owned changes - start            
            if (this.propertyDetails.FormerLocalAuthorityMODOrHousingAuthority == "1")
            {
                // Unlike the deck-access rule, this applies to any property type whenever the
                // authority flag is "1"; the key names a flat detail, but no property type test
                // guards it.
                Utils.AddToHash(results, "Property.FlatDetails.PercentageOfOwnerOccupationInBlock", "MANDATORY_OVERRIDE");
            }
            // previously authority maison owned changes - End

            #endregion

            #region Validate Properties

            for (Int32 j = 0; j < properties.Count; j++)
            {
                // For max ltv for each property
                PropertyValidator property = properties[j] as PropertyValidator;

                // A validator is obtained afresh for each property from this application; a null
                // result skips the LTV rule for that property only.
                LtvValidator ltvValidator = LtvValidatorFactory.CreateLtvValidator(this);

                // Prefix for every key raised for this property; for example, j = 2 gives
                // "Properties[2]".
                string propertiesIndex = "Properties[" + j.ToString() + "]";

                // On failure, both the loan and the price field get an array pairing AIP0019 with
                // the MaxLtv text, so the limit travels with the code. For example, a MaxLtv of 75
                // puts { "AIP0019", "75" } under "Properties[0].SecuredLoanAmount" and
                // "Properties[0].HomePurchasePrice".
                if (ltvValidator != null && !ltvValidator.ValidLtv(property))
                {
                    Utils.AddToHash(results, propertiesIndex + ".SecuredLoanAmount", new string[] { "AIP0019", ltvValidator.MaxLtv.ToString() });
                    Utils.AddToHash(results, propertiesIndex + ".HomePurchasePrice", new string[] { "AIP0019", ltvValidator.MaxLtv.ToString() });
                }

                // property comes from an as-cast, so each entry must be a PropertyValidator for
                // these member reads to work.
                if (property.SharedOwnership == "1")
                {
                    Utils.AddToHash(results, propertiesIndex + ".SharedOwnership", "BTLDIP005");
                }
                if (property.SelfBuild == "1")
                {
                    Utils.AddToHash(results, propertiesIndex + ".SelfBuild", "BTLDIP031");
                }
                // Builds the same key as propertiesIndex + ".RelativeOccupy".
                if (property.RelativeOccupy == "1")
                {
                    Utils.AddToHash(results, "Properties[" + j.ToString() + "].RelativeOccupy", "BTLDIP032");
                }


                // PropertyType "2" or "4" is the flat case; deck access on a former authority flat
                // adds FAF0024 under this property's key.
                if (property.PropertyType == "2" || property.PropertyType == "4")
                {

                    // Previously authority Maison owned changes - start
                    if (property.FormerLocalAuthorityMODOrHousingAuthority == "1")
                    {
                        // Question 9. Deck Access to flat 
                        if (property.FlatDetails.DeckAccess == "1")
                        {
                            Utils.AddToHash(results, propertiesIndex + ".FlatDetails.DeckAccess", "FAF0024");
                        }
                    }
                    // Previously authority Maison owned changes - End
                }
                // if the property type is flat or maisonette, 
                // than the flat storeys in block should be less than or equal to 3 
                // if the previously authority maison or housing authority flag is yes.
                if (property.PropertyType == "2" || property.PropertyType == "4")
                {
                    // Previously authority Maison owned changes - start
                    if (property.FormerLocalAuthorityMODOrHousingAuthority == "1")
                    {
                        // Question 5. No of levels in block
                        if (Utils.ConvertToInt(property.FlatDetails.NumberOfLevels, 0) > 3)
                        {
                            // The limit is strictly more than three: NumberOfLevels "4" adds
                            // FAF0040, while "3" adds nothing. The text is converted by
                            // Utils.ConvertToInt with 0 passed as its second argument.
                            Utils.AddToHash(results, propertiesIndex + ".FlatDetails.NumberOfLevels", "FAF0040");
                        }
                    }
                    // Previously authority Maison owned changes - End
                }
            }
            #endregion

            #region Validate Existing BTLs

            // Only an explicit "1" enters this block; the equality test alone would already
            // exclude null and empty.
            if (!xmlData.IsNullOrEmpty(HaveExistingBTLs) && HaveExistingBTLs == "1")
            {
                if (existingbtl.Count > 0)
                {
                    // Only the first existing BTL is examined; any further entries are not checked
                    // here.
                    ExistingBTLValidator entity = existingbtl[0] as ExistingBTLValidator;

                    // The same key receives either BTLDIP009 when the answer is missing or
                    // MANDATORY_OVERRIDE when it is present, so exactly one code is added for
                    // index 0.
                    if (xmlData.IsNullOrEmpty(entity.PayBeforeMortgageStarts))
                    {
                        Utils.AddToHash(results, "ExistingBtl[0].PayBeforeMortgageStarts", "BTLDIP009");
                    }
                    else
                    {
                        Utils.AddToHash(results, "ExistingBtl[0].PayBeforeMortgageStarts", "MANDATORY_OVERRIDE");
                    }
                }
            }

            // The broker address is checked unconditionally, including when it is null or empty.
            if (!EmailValidationHelper.IsValidBrokerEmail(BrokerEmailAddress))
            {
                Utils.AddToHash(results, "BrokerEmailAddress", "E0140");
            }

            // An administrator address is checked only when the matching user id is non-empty and
            // isn't the text "{null}" in any letter case, because of ToLower; for example, user id
            // "{NULL}" skips the check. The second and third slots below follow the same rule.
            if (!string.IsNullOrEmpty(Administrator1UserId) && Administrator1UserId.ToLower() != "{null}" &&
                !EmailValidationHelper.IsValidBrokerEmail(Administrator1EmailAddress))
            {
                Utils.AddToHash(results, "Administrator1EmailAddress", "E0140");
            }

            if (!string.IsNullOrEmpty(Administrator2UserId) && Administrator2UserId.ToLower() != "{null}" &&
                !EmailValidationHelper.IsValidBrokerEmail(Administrator2EmailAddress))
            {
                Utils.AddToHash(results, "Administrator2EmailAddress", "E0140");
            }

            if (!string.IsNullOrEmpty(Administrator3UserId) && Administrator3UserId.ToLower() != "{null}" &&
                !EmailValidationHelper.IsValidBrokerEmail(Administrator3EmailAddress))
            {
                Utils.AddToHash(results, "Administrator3EmailAddress", "E0140");
            }

            /*Fee validations*/
            if (Fees.HaveFees && Fees.HaveNotPaidFees && Fees.HaveNotManuallyOverridden)
            {
                // E0141 is added only when HaveFees, HaveNotPaidFees and HaveNotManuallyOverridden
                // are all true; any one false flag suppresses it.
                Utils.AddToHash(results, "Fees.FeesCollected", "E0141");
            }

            #endregion
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Contains the application reference number.
        /// </summary>
        public string ApplicationReferenceNumber
        {
            get { return applicationReferenceNumber; }
            set { applicationReferenceNumber = value; }
        }

        /// <summary>
        /// Contains the KFI reference number.
        /// </summary>
        public string KFIReference
        {
            get { return kfiReference; }
            set { kfiReference = value; }
        }

        /// <summary>
        /// Indiciates whether or not there are existing BTLs.
        /// </summary>
        public string HaveExistingBTLs
        {
            // Validate treats only "1" as yes before it inspects ExistingBtl.
            get { return haveExistingBTLs; }
            set { haveExistingBTLs = value; }
        }

        /// <summary>
        /// Contains the existing BTLs information
        /// </summary>
        [ValidatorType(typeof(ExistingBTLValidator))]
        public ArrayList ExistingBtl
        {
            // The setter replaces the list reference itself; Validate reads Count on it, so it
            // must not be set to null.
            get { return existingbtl; }
            set { existingbtl = value; }
        }

        /// <summary>
        /// Indicate if this is a joint application.
        /// </summary>
        public string JointApplication
        {
            // Decides which identity confirmation Validate requires: "1" means ConfirmIDsApp2, and
            // anything else means ConfirmIDs.
            get { return jointApplication; }
            set { jointApplication = value; }
        }

        /// <summary>
        /// The product type.
        /// </summary>
        public string ProductType
        {
            get { return productType; }
            set { productType = value; }
        }

        /// <summary>
        /// The current date.
        /// </summary>
        public string CurrentDate
        {
            get { return currentDate; }
            set { currentDate = value; }
        }

        /// <summary>
        /// Affordability confirmation.
        /// </summary>
        public string AffordabilityConfirmation
        {
            get { return affordabilityConfirmation; }
            set { affordabilityConfirmation = value; }
        }
        public string MonthlyMortgagePaymentWith1PcIncreaseAtSVR
        {
            get { return monthlyMortgagePaymentWith1PcIncreaseAtSVR; }
            set { monthlyMortgagePaymentWith1PcIncreaseAtSVR = value; }
        }
        
        public string AmountAvailableForMortgage
        {
            get { return amountAvailableForMortgage; }
            set { amountAvailableForMortgage = value; }
        }
        

        /// <summary>
        /// Contains the Applicants details.
        /// </summary>
        [ValidatorType(typeof(DorraBex.Offline.Validation.FAFValidation.FAFApplicantValidator))]
        public ArrayList Applicants
        {
            // Order matters: Validate takes index 0 as the primary applicant and index 1 as the
            // partner.
            get { return applicants; }
            set { applicants = value; }
        }

        /// <summary>
        /// Contains the property details information.
        /// </summary>
        [ValidatorType(typeof(DorraBex.Offline.Validation.FAFValidation.PropertyValidator))]
        public PropertyValidator Property
        {
            // Backs the main property checks in Validate, whose keys start with "Property.".
            get { return propertyDetails; }
            set { propertyDetails = value; }
        }

        /// <summary>
        /// Contains the premium fee information.
        /// </summary>
        [ValidatorType(typeof(DorraBex.Offline.Validation.FAFValidation.PremiumValidator))]
        public DorraBex.Offline.Validation.FAFValidation.PremiumValidator PremiumFee
        {
            get { return premiumFee; }
            set { premiumFee = value; }
        }

        #region Public Properties

        public string PayByDirectDebit
        {
            get { return payByDirectDebit; }
            set { payByDirectDebit = value; }
        }

        public string DirectDebitDetails
        {
            get { return directDebitDetails; }
            set { directDebitDetails = value; }
        }

        /// <summary>
        /// Required to be "1" only when JointApplication is not "1".
        /// </summary>
        public string ConfirmIDs
        {
            get { return confirmIDs; }
            set { confirmIDs = value; }
        }

        /// <summary>
        /// Required to be "1" only for joint applications.
        /// </summary>
        public string ConfirmIDsApp2
        {
            get { return confirmIDsApp2; }
            set { confirmIDsApp2 = value; }
        }

        public string AgreeToDeclaration
        {
            get { return agreeToDeclaration; }
            set { agreeToDeclaration = value; }
        }

        public string SendDetailsInPost
        {
            get { return sendDetailsInPost; }
            set { sendDetailsInPost = value; }
        }

        public string KFIMortgageProduct
        {
            get { return kfiMortgageProduct; }
            set { kfiMortgageProduct = value; }
        }

        public string KFISecuredLoanAmount
        {
            get { return kfiSecuredLoanAmount; }
            set { kfiSecuredLoanAmount = value; }
        }

        public string KFIUnsecuredLoanAmount
        {
            get { return kfiUnsecuredLoanAmount; }
            set { kfiUnsecuredLoanAmount = value; }
        }

        public string KFISecuredTerm
        {
            get { return kfiSecuredTerm; }
            set { kfiSecuredTerm = value; }
        }

        public string KFIUnsecuredTerm
        {
            get { return kfiUnsecuredTerm; }
            set { kfiUnsecuredTerm = value; }
        }

        public string KFISubmissionDate
        {
            get { return kfiSubmissionDate; }
            set { kfiSubmissionDate = value; }
        }

        public string KFIPurchasePrice
        {
            get { return kfiPurchasePrice; }
            set { kfiPurchasePrice = value; }
        }

        public string KFILocationOfProperty
        {
            get { return kfiLocationOfProperty; }
            set { kfiLocationOfProperty = value; }
        }

        public string KFIIsExternal
        {
            get { return kfiIsExternal; }
            set { kfiIsExternal = value; }
        }

        /// <summary>
        /// The six Outgoings properties always read as an empty string and discard any value
        /// assigned, so they carry no data in this class.
        /// </summary>
        public string OutgoingsMaintenanceApp1
        {
            get { return string.Empty; }
            set { }
        }
        public string OutgoingsBillsApp1
        {
            get { return string.Empty; }
            set { }
        }
        public string OutgoingsEssentialsApp1
        {
            get { return string.Empty; }
            set { }
        }

        public string OutgoingsMaintenanceApp2
        {
            get { return string.Empty; }
            set { }
        }
        public string OutgoingsBillsApp2
        {
            get { return string.Empty; }
            set { }
        }
        public string OutgoingsEssentialsApp2
        {
            get { return string.Empty; }
            set { }
        }

        #endregion

        /// <summary>
        /// Contains the properties information.
        /// </summary>
        [ValidatorType(typeof(PropertyValidator))]
        public ArrayList Properties
        {
            // Each entry goes through Validate's per-property loop, with its keys indexed by its
            // position in this list.
            get { return properties; }
            set { properties = value; }
        }


        public string HadMortgageApplicationDeclinedInLast6Months
        {
            get { return hadMortgageApplicationDeclinedInLast6Months; }
            set { hadMortgageApplicationDeclinedInLast6Months = value; }
        }

        public string PreviousMortgageApplicationWhoMadeApplication
        {
            get { return previousMortgageApplicationWhoMadeApplication; }
            set { previousMortgageApplicationWhoMadeApplication = value; }
        }

        public string PreviousMortgageApplicationDetails
        {
            get { return previousMortgageApplicationDetails; }
            set { previousMortgageApplicationDetails = value; }
        }

        /// <summary>
        /// Passed to EmailValidationHelper.IsValidBrokerEmail on every Validate call; a failure
        /// adds E0140 under "BrokerEmailAddress".
        /// </summary>
        public string BrokerEmailAddress
        {
            get { return _brokerEmailAddress; }
            set { _brokerEmailAddress = value; }
        }

        #region Properties Added For Multi User

        /// <summary>
        /// Each administrator email pairs by number with a user id below, and that user id decides
        /// whether Validate checks the email.
        /// </summary>
        private string _administrator1EmailAddress;
        private string _administrator2EmailAddress;
        private string _administrator3EmailAddress;

        public string Administrator1EmailAddress
        {
            get { return _administrator1EmailAddress; }
            set { _administrator1EmailAddress = value; }
        }

        public string Administrator2EmailAddress
        {
            get { return _administrator2EmailAddress; }
            set { _administrator2EmailAddress = value; }
        }

        public string Administrator3EmailAddress
        {
            get { return _administrator3EmailAddress; }
            set { _administrator3EmailAddress = value; }
        }

        /// <summary>
        /// A null, empty or "{null}" user id means the matching email address is not validated.
        /// </summary>
        private string _administrator1UserId;
        private string _administrator2UserId;
        private string _administrator3UserId;

        public string Administrator1UserId
        {
            get { return _administrator1UserId; }
            set { _administrator1UserId = value; }
        }

        public string Administrator2UserId
        {
            get { return _administrator2UserId; }
            set { _administrator2UserId = value; }
        }

        public string Administrator3UserId
        {
            get { return _administrator3UserId; }
            set { _administrator3UserId = value; }
        }
        #endregion

        #endregion
    }

    #endregion
}
