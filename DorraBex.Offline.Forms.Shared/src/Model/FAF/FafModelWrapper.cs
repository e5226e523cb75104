/*
 * Builds display-ready values for a FAF form from its XML and from the reference data held by the
 * ModelWrapper base, such as names, addresses, loan amounts and terms. Field lookups use absolute
 * XPaths from the document root. Each getter falls back to an empty string, 0 or null when a field
 * is missing or blank. RefreshDirectValuationState combines route, valuation type, loan amount and
 * system parameters into a DirectValuationState, and it also writes the route's valuation type
 * back into the form. MakeAddressList is the shared formatter that turns address parts into
 * ordered lines.
 */
using System;
using System.Collections;
using System.Xml;

using DorraBex.Offline.Storage;
using DorraBex.Products;
using DorraBex.Registration;
using DorraBex.Registration.Core;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Forms.Shared.Model;

namespace DorraBex.Offline.Forms.Shared.Model.FAF
{    
    public class FafModelWrapper
        : ModelWrapper
    {

        private IRegistrationService registration = null;

        public FafModelWrapper(XmlNode formData, XmlNode refData)
            : base(formData, refData)
        {            
            // The registration service is captured once at construction and is used by GetClubName
            // to read the current user's routes.
            registration = RegistrationManager.RegistrationService;
        }

        /// <summary>
        /// Works out the direct valuation state of the form.
        /// </summary>
        /// <param name="networkName">The user's route subtype.</param>
        public DirectValuationState RefreshDirectValuationState(
            string intermediaryName, string networkName, int valType, string textLoanAmount, bool isPseudoKfi,
            bool isDirectValuationAnswerYes)
        {
            // The typed loan amount is converted with 0 as the fallback passed to
            // Utils.ConvertToInt.
            int loanAmount = Utils.ConvertToInt(textLoanAmount, 0);

            int routeKey = (int)DirectValuationModel.GetRoutesDirectValuationType(networkName);

            // Side effect: the route's direct valuation type is stored as text in the form's
            // directValuationType field. Calling this method therefore changes the form data even
            // though it returns a fresh state object.
            XmlNode directValuationType = _formData.SelectSingleNode("/data/field[@name='directValuationType']");
            if (directValuationType != null)
            {
                directValuationType.InnerText = routeKey.ToString();
            }

            // The caller's yes answer is kept only when the ynDirectValuationArranged field's
            // in_scope attribute is "1". A missing field or attribute, or any other value, forces
            // it to false, and that effective answer feeds the contact header choice below.
            XmlNode ynNode = _formData.SelectSingleNode("/data/field[ @name='ynDirectValuationArranged']/@in_scope");
            isDirectValuationAnswerYes =
                isDirectValuationAnswerYes && ((ynNode != null) && (ynNode.InnerText == "1"));

            // The direct valuation loan limit and the valuation box text both come from the
            // reference data; the box text is keyed by the numeric valuation type.
            int directValuationMaxLoan = RefDataModel.GetDirectValuationMaxLoan(_refData);
            string valuationBoxText = RefDataModel.GetValuationTypeDetail(valType, _refData);
            // Direct valuation is treated as enabled only when the standard parameter equals "1"
            // and the RALDARO disabled flag is false; both reach the question check as this single
            // flag.
            bool isSystemDirectValuationEnabled =
                ReferenceDataManager.ObsoleteGetSystemParameter(ReferenceDataManager.STANDARD_DIRECT_VAL_ENABLED) == "1" &&
                !ReferenceDataManager.ObsoleteGetSystemParameterAsBool("RALDARO_IS_DIRECT_VALUATION_DISABLED");
            bool askDirectValuationQuestion = DirectValuationModel.ShouldShowDirectValuationQuestion(
                routeKey, valType.ToString(), loanAmount,
                directValuationMaxLoan, isSystemDirectValuationEnabled);

            // The contact header text is found in two steps: route, valuation type and effective
            // answer select a ValuationDetailState, then the reference data turns that state into
            // text. An empty result later makes AskContactDetails false.
            ValuationDetailState vds = DirectValuationModel.GetContactHeaderLabel(routeKey, valType, isDirectValuationAnswerYes);
            string contactHeaderText = RefDataModel.GetValuationTypeDetail(vds, _refData);  

            PaymentTabState pts = PaymentTabState.Shown;
            // The payment tab is hidden only for a valuation already carried out (no fee) on a form that is not a pseudo
            // KFI. Every other case keeps it shown.
            if (!isPseudoKfi && valType == (int)ValuationType.VALCOT)
            {
                // Hide the payment tab if we are not using the PseudoKFI
                pts = PaymentTabState.Hidden; 
            }

            DirectValuationState dvs = new DirectValuationState(askDirectValuationQuestion, contactHeaderText,
                                                      valuationBoxText, pts);

            return dvs;
        }

        public string GetApplicationNumber()
        {
            string appNumber = string.Empty;
            // The result is an empty string when the field is missing or xmlData.IsNullOrEmpty
            // rejects its text.
            XmlNode aipRefNode = _formData.SelectSingleNode("/data/field[@name='tbAIPReference']");
            if (aipRefNode != null)
            {
                string aipRefNodeInnerText = aipRefNode.InnerText;
                if (!xmlData.IsNullOrEmpty(aipRefNodeInnerText))
                {
                    appNumber = aipRefNodeInnerText;
                }
            }
            return appNumber;
        }

        public string GetLoanType()
        {
            string loanType = string.Empty;

            // The loan type value maps "1" to "New Loan" and "2" to "Remortgage", and anything
            // else or a missing field gives an empty string. IsNewLoanApplication compares against
            // the exact "New Loan" text, so these labels must stay in step with it.
            XmlNode grpbxLoanTypeNode = _formData.SelectSingleNode("/data/field[@name='grpbxLoanType.newLoanOrRemortgage']/@value");
            if (grpbxLoanTypeNode != null)
            {
                string value = grpbxLoanTypeNode.InnerText;
                if (value == "1")
                {
                    loanType = "New Loan";
                }
                else if (value == "2")
                {
                    loanType = "Remortgage";
                }
            }
            return loanType;
        }

        public string GetClubName()
        {
            string clubName = string.Empty;

            XmlNode valueNode = _formData.SelectSingleNode("/data/field[@name='cboNetwork']/@value");
            if (valueNode != null)
            {
                string value = valueNode.InnerText;
                uint routeId = 0;
                // A route name is found only when the current user information is an
                // AdministratorInfo and the stored network value parses as an unsigned integer.
                // For example "12" looks up route 12, while "-1", "", a non-administrator user or
                // an unknown route each give an empty name.
                AdministratorInfo administratorInfo = registration.GetUserInformation() as AdministratorInfo;
                if (administratorInfo != null && uint.TryParse(value, out routeId))
                {
                    Route route = administratorInfo.GetRoute(routeId);
                    if (route != null)
                    {
                        clubName = route.Name;
                    }
                }
            }
            return clubName;
        }

        public string GetValuationRequired()
        {
            string val = string.Empty;
            XmlNode valNode = _formData.SelectSingleNode("/data/field[@name='cmbPropertyValuation']/@value");
            if (valNode != null)
            {
                string value = valNode.InnerText;
                if (!xmlData.IsNullOrEmpty(value))
                {
                    // The stored valuation code is turned into its text through the reference
                    // data.
                    val = RefDataModel.GetValuationType(value, _refData); 
                }
            }
            return val;
        }

        public string GetSecuredTerm()
        {
            string securedTerm = string.Empty;
            XmlNode securedCapitalTermNode = _formData.SelectSingleNode("/data/field[@name='tbSecuredTerm']");
            if (securedCapitalTermNode != null)
            {
                string securedCapitalTermInnerText = securedCapitalTermNode.InnerText;
                if (!xmlData.IsNullOrEmpty(securedCapitalTermInnerText))
                {
                    // A term stored as "25" becomes "25 years"; the text is not checked to be
                    // numeric.
                    securedTerm = string.Format("{0} {1}", securedCapitalTermInnerText, "years");
                }
            }
            return securedTerm;
        }

        public string GetUnsecuredTerm()
        {
            string unsecuredTerm = string.Empty;
            XmlNode unsecuredCapitalTermNode = _formData.SelectSingleNode("/data/field[@name='tbUnsecuredTerm']");
            if (unsecuredCapitalTermNode != null)
            {
                string unsecuredCapitalTermInnerText = unsecuredCapitalTermNode.InnerText;
                if (!xmlData.IsNullOrEmpty(unsecuredCapitalTermInnerText))
                {
                    // Same format as the secured term: "10" becomes "10 years".
                    unsecuredTerm = string.Format("{0} {1}", unsecuredCapitalTermInnerText, "years");
                }
            }
            return unsecuredTerm;
        }

        public string GetProductName()
        {
            string productName = string.Empty;
            XmlNode productNameNode = _formData.SelectSingleNode("/data/field[@name='productName']");
            if (productNameNode != null)
            {
                string productNameInnerText = productNameNode.InnerText;
                if (!xmlData.IsNullOrEmpty(productNameInnerText))
                {
                    productName = productNameInnerText;
                }
            }
            return productName;
        }

        public int GetPurchasePrice()
        {
            int purchasePrice = 0;
            XmlNode purchasePriceNode = _formData.SelectSingleNode("/data/field[@name='tbPurchasePrice']");
            if (purchasePriceNode != null)
            {
                string purchasePriceInnerText = purchasePriceNode.InnerText;
                if (!xmlData.IsNullOrEmpty(purchasePriceInnerText))
                {
                    // Empty text gives 0 without calling the converter, and other text is
                    // converted with 0 as the fallback; the secured and unsecured loan getters
                    // follow the same rule.
                    purchasePrice = Utils.ConvertToInt(purchasePriceInnerText, 0);
                }
            }
            return purchasePrice;
        }

        public int GetSecuredLoan()
        {
            int securedLoan = 0;
            XmlNode securedLoanNode = _formData.SelectSingleNode("/data/field[@name='tbSecuredLoanAmount']");
            if (securedLoanNode != null)
            {
                string securedLoanInnerText = securedLoanNode.InnerText;
                if (!xmlData.IsNullOrEmpty(securedLoanInnerText))
                {
                    securedLoan = Utils.ConvertToInt(securedLoanInnerText, 0);
                }
            }
            return securedLoan;
        }

        public int GetUnsecuredLoan()
        {
            int unsecuredLoan = 0;
            XmlNode unsecuredLoanNode = _formData.SelectSingleNode("/data/field[@name='tbUnsecuredLoanAmount']");
            if (unsecuredLoanNode != null)
            {
                string unsecuredLoanInnerText = unsecuredLoanNode.InnerText;
                if (!xmlData.IsNullOrEmpty(unsecuredLoanInnerText))
                {
                    unsecuredLoan = Utils.ConvertToInt(unsecuredLoanInnerText, 0);
                }
            }
            return unsecuredLoan;
        }

        public string GetHelpWithCosts()
        {
            string schemeCode = string.Empty;

            XmlNode schemeCodeNode = _formData.SelectSingleNode("/data/field[@name='schemeCode']");
            // The scheme code must pass both string.IsNullOrEmpty and xmlData.IsNullOrEmpty before
            // a product is looked up.
            if (schemeCodeNode != null && !string.IsNullOrEmpty(schemeCodeNode.InnerText))
            {
                schemeCode = schemeCodeNode.InnerText;
            }
            if (!xmlData.IsNullOrEmpty(schemeCode))
            {
                Product product = ProductManager.Instance.GetProduct(schemeCode);
                // Help with costs counts as requested only for a positive HWCAmount on the
                // product, shown after a pound sign through Product.Format. A zero amount, or no
                // scheme code, gives "Not Requested".
                if (product.HWCAmount > 0)
                {
                    return string.Format("Requested - £{0}", Product.Format(product.HWCAmount));
                }
            }
            return "Not Requested";
        }

        public string GetRepaymentMethod()
        {
            string repaymentMethod = string.Empty;
            XmlNode cmbRepaymentNode = _formData.SelectSingleNode("/data/field[@name='cmbRepaymentMethod']/@value");
            if (cmbRepaymentNode != null)
            {
                string value = cmbRepaymentNode.InnerText;
                if (!xmlData.IsNullOrEmpty(value))
                {
                    // The repayment method code is resolved to its description in the reference
                    // data; a missing or empty code gives an empty string.
                    repaymentMethod = RefDataModel.GetRepaymentMethod(value, _refData);
                }
            }
            return repaymentMethod;
        }

        public int GetInterestOnlyFigure()
        {
            int interestOnlyAmount = 0;
            XmlNode interestOnlyNode = _formData.SelectSingleNode("/data/field[@name='tbInterestOnly']");
            if (interestOnlyNode != null)
            {
                string interestOnlyValue = interestOnlyNode.InnerText;
                if (!xmlData.IsNullOrEmpty(interestOnlyValue))
                {
                    // Interest-only and capital-and-interest figures follow the same rule as the
                    // loan amounts: missing or empty text gives 0.
                    interestOnlyAmount = Utils.ConvertToInt(interestOnlyValue, 0);
                }
            }
            return interestOnlyAmount;
        }

        public int GetCapitalAndInterestFigure()
        {
            int capitalAndInterest = 0;
            XmlNode capitalAndInterestNode = _formData.SelectSingleNode("/data/field[@name='tbCapitalAndInterest']");
            if (capitalAndInterestNode != null)
            {
                string capitalAndInterestValue = capitalAndInterestNode.InnerText;
                if (!xmlData.IsNullOrEmpty(capitalAndInterestValue))
                {
                    capitalAndInterest = Utils.ConvertToInt(capitalAndInterestValue, 0);
                }
            }
            return capitalAndInterest;
        }

        public ArrayList GetPropertyAddress()
        {
            ArrayList propertyAddress = null;
            // Precondition: all eight property address fields must exist in the form, since
            // InnerText is read from each lookup directly.
            string propertyHouseName = _formData.SelectSingleNode("/data/field[@name='tbHouseName']").InnerText;
            string propertyFlatNumber = _formData.SelectSingleNode("/data/field[@name='tbFlatFloorNumber']").InnerText;
            string propertyHouseNumber = _formData.SelectSingleNode("/data/field[@name='tbHouseNumber']").InnerText;
            string propertyStreet = _formData.SelectSingleNode("/data/field[@name='tbStreet']").InnerText;
            string propertyDistrict = _formData.SelectSingleNode("/data/field[@name='tbDistrict']").InnerText;
            string propertyTown = _formData.SelectSingleNode("/data/field[@name='tbTown']").InnerText;
            string propertyCounty = _formData.SelectSingleNode("/data/field[@name='tbCounty']").InnerText;
            string propertyPostcode = _formData.SelectSingleNode("/data/field[@name='postcodeProperty']").InnerText;

            // Blank parts are normalised to string.Empty because MakeAddressList reads Length on
            // every argument. The result is null when the address is too incomplete to format.
            propertyAddress = MakeAddressList(!xmlData.IsNullOrEmpty(propertyHouseName) ? propertyHouseName : string.Empty,
                                   !xmlData.IsNullOrEmpty(propertyFlatNumber) ? propertyFlatNumber : string.Empty,
                                   !xmlData.IsNullOrEmpty(propertyHouseNumber) ? propertyHouseNumber : string.Empty,
                                   !xmlData.IsNullOrEmpty(propertyStreet) ? propertyStreet : string.Empty,
                                   !xmlData.IsNullOrEmpty(propertyDistrict) ? propertyDistrict : string.Empty,
                                   !xmlData.IsNullOrEmpty(propertyTown) ? propertyTown : string.Empty,
                                   !xmlData.IsNullOrEmpty(propertyCounty) ? propertyCounty : string.Empty,
                                   !xmlData.IsNullOrEmpty(propertyPostcode) ? propertyPostcode : string.Empty);
            return propertyAddress;
        }

        /// <summary>
        /// Retrieves the current address for applicants. If the optional current address is in scope 
        /// it is returned, otherwise the address from the DIP is returned.
        /// </summary>
        /// <param name="applicantIndex">Index of the applicant, 1 based.</param>
        public ArrayList GetApplicantCurrentAddress(int applicantIndex)
        {
            string addressCaption = "addressCurrentOptional";
            ArrayList applicantAddress = null;

            // The index is 1-based because it goes straight into an XPath position, and it counts
            // every applicant element, in scope or not. Zero or a negative index returns null.
            if (applicantIndex > 0)
            {
                // The optional current address is used only when its in_scope attribute is "1";
                // otherwise the address_from_dip node is tried and the field prefix switches to
                // "addressCurrent". For applicant 2 the first try is
                // applicant[2]/current_address_optional[@in_scope='1'], with fields such as
                // addressCurrentOptional.tbStreet.
                XmlNode addressNode = _formData.SelectSingleNode(string.Format("/data/applicant_list/applicant[{0}]/current_address_optional[@in_scope='1']", applicantIndex));

                if (addressNode == null)
                {
                    addressNode = _formData.SelectSingleNode(string.Format("/data/applicant_list/applicant[{0}]/address_from_dip", applicantIndex));
                    addressCaption = "addressCurrent";
                }

                if (addressNode != null)
                {
                    // Once an address node is chosen, all eight of its prefixed fields must be
                    // present, as InnerText is read from each directly.
                    string houseName = addressNode.SelectSingleNode(string.Format("field[@name='{0}.tbHouseName']", addressCaption)).InnerText;
                    string flatNumber = addressNode.SelectSingleNode(string.Format("field[@name='{0}.tbFlatFloorNumber']", addressCaption)).InnerText;
                    string houseNumber = addressNode.SelectSingleNode(string.Format("field[@name='{0}.tbHouseNumber']", addressCaption)).InnerText;
                    string street = addressNode.SelectSingleNode(string.Format("field[@name='{0}.tbStreet']", addressCaption)).InnerText;
                    string district = addressNode.SelectSingleNode(string.Format("field[@name='{0}.tbDistrict']", addressCaption)).InnerText;
                    string town = addressNode.SelectSingleNode(string.Format("field[@name='{0}.tbTown']", addressCaption)).InnerText;
                    string county = addressNode.SelectSingleNode(string.Format("field[@name='{0}.tbCounty']", addressCaption)).InnerText;
                    string postcode = addressNode.SelectSingleNode(string.Format("field[@name='{0}.postcode1']", addressCaption)).InnerText;

                    applicantAddress =
                        MakeAddressList(!xmlData.IsNullOrEmpty(houseName) ? houseName : string.Empty,
                                        !xmlData.IsNullOrEmpty(flatNumber) ? flatNumber : string.Empty,
                                        !xmlData.IsNullOrEmpty(houseNumber) ? houseNumber : string.Empty,
                                        !xmlData.IsNullOrEmpty(street) ? street : string.Empty,
                                        !xmlData.IsNullOrEmpty(district) ? district : string.Empty,
                                        !xmlData.IsNullOrEmpty(town) ? town : string.Empty,
                                        !xmlData.IsNullOrEmpty(county) ? county : string.Empty,
                                        !xmlData.IsNullOrEmpty(postcode) ? postcode : string.Empty);
                }
            }

            // Null means the index was not positive, no address node matched, or MakeAddressList
            // found the parts too incomplete.
            return applicantAddress;
        }

        /// <summary>
        /// Determines whether this application is for a new loan.
        /// </summary>
        /// <returns>result</returns>
        public bool IsNewLoanApplication()
        {
            string value = GetLoanType();
            if (value != "New Loan")
            {
                return false;
            }
            return true;
        }

        public int GetApplicantCount()
        {
            int count = 1;
            // Applicants count unless in_scope is exactly "0", so elements without the attribute
            // are included. When none match the count is still 1, so GetApplicantFullNames always
            // asks for at least one name.
            XmlNodeList inScopeNodes = _formData.SelectNodes("/data/applicant_list/applicant[not(@in_scope='0')]");
            if(inScopeNodes != null && inScopeNodes.Count > 0)
            {
                count = inScopeNodes.Count;
            }

            return count;
        }

        public string GetApplicantFullNames(bool includeTitle, bool includeMiddleNames)
        {
            string fullNames = string.Empty;

            int appCount = GetApplicantCount();
            for (int i = 1; i <= appCount; i++)
            {
                // Names are joined with " & ": two applicants give the first full name, " & ",
                // then the second. An applicant whose name comes back empty still adds its
                // separator.
                fullNames = fullNames + (i > 1 ? " & " : string.Empty) + GetApplicantFullName(i, includeTitle, includeMiddleNames);
            }

            return fullNames;
        }

        public string GetApplicantFullName(int applicantIndex, bool includeTitle, bool includeMiddleNames)
        {
            string fullName = string.Empty;

            XmlNode applicantNode = _formData.SelectSingleNode(string.Format("/data/applicant_list/applicant[{0}]", applicantIndex));
            // The applicant must exist at that position and the index must not exceed
            // GetApplicantCount; otherwise the name is empty. Positions count every applicant
            // element, while the count skips those with in_scope "0".
            if (applicantNode != null && applicantIndex <= GetApplicantCount())
            {
                string forename = applicantNode.SelectSingleNode("field[@name='tbForenameApp2']").InnerText;
                string surname = applicantNode.SelectSingleNode("field[@name='tbSurnameApp2']").InnerText;

                // Parts are appended as title, forename, middle names, surname, with one space
                // between them and empty parts skipped, so title "Mr", forename "A" and surname
                // "B" give "Mr A B".
                if (includeTitle)
                {
                    // The title code in the value attribute is turned into text through the
                    // reference data, and an empty description is skipped.
                    string title = applicantNode.SelectSingleNode("field[@name='cmbTitleApp2']/@value").InnerText;
                    string titleDesc = RefDataModel.GetTitle(title, _refData);
                    if (!xmlData.IsNullOrEmpty(titleDesc))
                    {
                        fullName = fullName + (fullName.Length == 0 ? string.Empty : " ") + titleDesc;
                    }
                }
                if (!xmlData.IsNullOrEmpty(forename))
                {
                    fullName = fullName + (fullName.Length == 0 ? string.Empty : " ") + forename;
                }
                if (includeMiddleNames)
                {
                    string middleName1 = applicantNode.SelectSingleNode("field[@name='tbForename2App2']").InnerText;
                    string middleName2 = applicantNode.SelectSingleNode("field[@name='tbForename3App2']").InnerText;
                    if (!xmlData.IsNullOrEmpty(middleName1))
                    {
                        fullName = fullName + (fullName.Length == 0 ? string.Empty : " ") + middleName1;
                    }
                    if (!xmlData.IsNullOrEmpty(middleName2))
                    {
                        fullName = fullName + (fullName.Length == 0 ? string.Empty : " ") + middleName2;
                    }
                }
                if (!xmlData.IsNullOrEmpty(surname))
                {
                    fullName = fullName + (fullName.Length == 0 ? string.Empty : " ") + surname;
                }
            }

            return fullName;
        }

        /// <summary>
        /// Returns null unless there is a house name or house number and street, town and postcode
        /// are all non-empty. Every argument must be non-null, since Length is read on each.
        /// Otherwise the building lines come first, then district if present, town, county if
        /// present, and the postcode with hyphens replaced by spaces.
        /// </summary>
        public static ArrayList MakeAddressList(string houseName, string flatNumber, string houseNumber, string street, 
            string district, string town, string county, string postCode)
        {
            if ((houseName.Length == 0 && houseNumber.Length == 0) || (street.Length == 0 || town.Length == 0 || postCode.Length == 0))
                return null;

            ArrayList addressArray = new ArrayList();

            if (houseName.Length > 0)
            {
                // With both a house name and a flat number, the flat is prefixed to the name and
                // the house number is left out: flat "3" and name "N" give "3 N", then the street.
                if (flatNumber.Length > 0)
                {
                    addressArray.Add(string.Format("{0} {1}", flatNumber, houseName));
                    addressArray.Add(street);
                }
                else
                {
                    addressArray.Add(houseName);
                    // With a house name but no flat, the house number, if any, joins the street on
                    // the next line.
                    if (houseNumber.Length > 0)
                    {
                        addressArray.Add(string.Format("{0} {1}", houseNumber, street));
                    }
                    else
                    {
                        addressArray.Add(street);
                    }
                }
            }
            else if (houseNumber.Length > 0)
            {
                // Without a house name, the flat number, if any, stands on its own line before
                // "number street". Flat "3", number "10", street "S", town "T" and postcode
                // "P1-2Q" give "3", "10 S", "T", "P1 2Q".
                if (flatNumber.Length > 0)
                {
                    addressArray.Add(flatNumber);
                }
                addressArray.Add(string.Format("{0} {1}", houseNumber, street));
            }

            if (district.Length > 0)
            {
                addressArray.Add(district);
            }

            addressArray.Add(town);

            if (county.Length > 0)
            {
                addressArray.Add(county);
            }

            addressArray.Add(postCode.Replace("-", " "));

            return addressArray;
        }

        /// <summary>
        /// Result of RefreshDirectValuationState, fixed at construction. The internal constructor
        /// means only code in this assembly creates it, and every property returns a stored value
        /// or one derived from it.
        /// </summary>
        public class DirectValuationState
        {
            // Fields

            private bool m_AskDirectValuationQuestion;
            private string m_ContactHeaderCaption;
            private string m_ValuationDetailsCaption;
            private PaymentTabState m_pts;

            // Constructors

            internal DirectValuationState(bool askDirectValuationQuestion, string contactHeaderCaption,
                                          string valuationDetailsCaption, PaymentTabState paymentTabState)
            {
                this.m_AskDirectValuationQuestion = askDirectValuationQuestion;
                this.m_ContactHeaderCaption = contactHeaderCaption;
                this.m_ValuationDetailsCaption = valuationDetailsCaption;
                this.m_pts = paymentTabState;
            }

            // Properties

            public bool AskDirectValuationQuestion
            {
                get { return this.m_AskDirectValuationQuestion; }
            }

            public bool AskContactDetails
            {
                // Contact details are asked for exactly when a non-empty contact header caption
                // was found.
                get { return !String.IsNullOrEmpty(this.m_ContactHeaderCaption); }
            }

            public string ContactHeaderCaption
            {
                get { return this.m_ContactHeaderCaption; }
            }

            public string ValuationDetailsCaption
            {
                get { return this.m_ValuationDetailsCaption; }
            }

            public PaymentTabState PaymentTabState
            {
                get { return this.m_pts; }
            }
        }
    }
}
