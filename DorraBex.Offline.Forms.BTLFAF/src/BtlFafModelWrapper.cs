/*
 * Wraps two XML documents, the BTL FAF application data and its reference data, and turns them
 * into display values: the direct valuation state for a property, the application reference, the
 * network name, help-with-costs text, formatted address lines and a solicitor flag.
 * RefreshDirectValuationState is the only method that writes into the data. It stores the
 * network's direct valuation type on the property before it works out captions and payment tab
 * visibility. The address lookup passes its fields through MakeAddressList, which returns null for
 * an incomplete address. Property indexes are zero-based and get shifted to XPath's one-based
 * positions, while applicant indexes are passed through as one-based.
 */
using System;
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Products;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.Forms.BTLFAF
{
    /// <summary>
    /// Provides helper functions for generating content for the BTL FAF
    /// </summary>
    public class BtlFafModelWrapper
    {
        /// <summary>
        /// Application data root, queried with absolute /data/... paths.
        /// RefreshDirectValuationState writes into this node, so the change lands in the caller's
        /// own document.
        /// </summary>
        private XmlNode fafData = null;
        /// <summary>
        /// Reference data, passed to RefDataModel for the maximum loan and the valuation captions.
        /// </summary>
        private XmlNode refData = null;
        /// <summary>
        /// Read in GetClubName to find the current user's routes.
        /// </summary>
        private IRegistrationService registration = null;

        /// <summary>
        /// Result of RefreshDirectValuationState. It can only be built through the internal
        /// constructor, so code outside this assembly can read it but not create it.
        /// </summary>
        public class DirectValuationState
        {
            private bool m_AskDirectValuationQuestion;
            private string m_ContactHeaderCaption;
            private string m_ValuationDetailsCaption;
            private PaymentTabState m_pts;

            internal DirectValuationState(bool askDirectValuationQuestion, string contactHeaderCaption, string valuationDetailsCaption, PaymentTabState paymentTabState)
            {
                m_AskDirectValuationQuestion = askDirectValuationQuestion;
                m_ContactHeaderCaption = contactHeaderCaption;
                m_ValuationDetailsCaption = valuationDetailsCaption;
                m_pts = paymentTabState;
            }

            public bool AskDirectValuationQuestion { get { return m_AskDirectValuationQuestion; } }

            /// <summary>
            /// Derived rather than stored: contact details are asked whenever a contact header
            /// caption was resolved, so a null or empty caption hides them.
            /// </summary>
            public bool AskContactDetails { get { return !string.IsNullOrEmpty(m_ContactHeaderCaption); } } // when notnull

            public string ContactHeaderCaption { get { return m_ContactHeaderCaption; } }

            public string ValuationDetailsCaption { get { return m_ValuationDetailsCaption; } }

            public PaymentTabState PaymentTabState { get { return m_pts; } }
        }

        public BtlFafModelWrapper(XmlNode fafData, XmlNode refData)
        {
            this.fafData = fafData;
            this.refData = refData;
            // Captured once, so a later change to RegistrationManager.RegistrationService is not
            // seen by this instance.
            registration = RegistrationManager.RegistrationService;
        }

        /// <summary>
        /// propertyIndex is zero-based. The direct valuation type is derived from networkName alone
        /// and saved on the property. That type, valType and the effective Yes answer then choose
        /// the contact caption, and valType alone chooses the valuation details caption.
        /// </summary>
        public DirectValuationState RefreshDirectValuationState(string intermediaryName, string networkName, int valType, string textLoanAmount, bool isPseudoKfi, bool isDirectValuationAnswerYes, int propertyIndex)
        {
            int loanAmount = Utils.ConvertToInt(textLoanAmount, 0);

            int directValuationType = (int)DirectValuationModel.GetRoutesDirectValuationType(networkName);

            // Save new value
            XmlNode directValuationTypeNode = this.fafData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='directValuationType']", propertyIndex + 1));
            // If the property has no directValuationType field, the type is not saved but is still
            // used for the rest of the computation.
            if (directValuationTypeNode != null)
            {
                directValuationTypeNode.InnerText = directValuationType.ToString();
            }

            // Read the in_scope flag of ynDirectValuationArranged. Whilst in scpoe as 1 allow it to be used.
            XmlNode directValuationArrangedInScopeNode = this.fafData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[ @name='ynDirectValuationArranged']/@in_scope", propertyIndex + 1));

            // The caller's Yes answer counts only when ynDirectValuationArranged exists and its
            // in_scope attribute is exactly "1". A missing property, field or attribute, or a
            // value such as "0", forces the answer to false.
            isDirectValuationAnswerYes = (isDirectValuationAnswerYes && directValuationArrangedInScopeNode != null && directValuationArrangedInScopeNode.InnerText == "1");

            // get the max amounts from the refdata file

            int directValuationMaxLoan = RefDataModel.GetDirectValuationMaxLoan(this.refData);
            // This caption depends only on the valuation code and ends up as
            // ValuationDetailsCaption, whatever the direct valuation answer.
            string valuationTextFromValuationCode = RefDataModel.GetValuationTypeDetail(valType, this.refData);

            // allow the direct valuation feature to be enabled/disabled via the system parameters
            bool enableDvFeature = ReferenceDataManager.ObsoleteGetSystemParameter(ReferenceDataManager.BTL_DIRECT_VAL_ENABLED) == "1" && !ReferenceDataManager.ObsoleteGetSystemParameterAsBool("RALDARO_IS_DIRECT_VALUATION_DISABLED");

            // determine whether to ask the direct valuation question
            bool askDirectValuationQuestion = DirectValuationModel.ShouldShowDirectValuationQuestion(directValuationType, valType.ToString(), loanAmount, directValuationMaxLoan, enableDvFeature);

            // If is DirectValuation (DV) is turned on for the scheme then display UI for the answer to the question otherwise display the standard valuation type UI
            ValuationDetailState valuationDetailState = DirectValuationModel.GetContactHeaderLabel(directValuationType, valType, isDirectValuationAnswerYes);
            // Looked up from the state chosen by type, valType and answer. An empty result turns
            // AskContactDetails off.
            string contactHeaderCaption = RefDataModel.GetValuationTypeDetail(valuationDetailState, this.refData);

            // return valuation details
            PaymentTabState pts = PaymentTabState.Shown;

            // hide the payment tab for a pseudo valuation (type 4) when the application is not a pseudo KFI
            if (!isPseudoKfi && valType == 4)
            {
                // Only valType 4 with isPseudoKfi false hides the tab. For example, valType 4 with
                // isPseudoKfi true stays Shown, and this method never returns NoChange.
                pts = PaymentTabState.Hidden;
            }

            // The argument order matters: the valuation-code caption goes into
            // ValuationDetailsCaption, not into the contact header.
            return new DirectValuationState(askDirectValuationQuestion, contactHeaderCaption, valuationTextFromValuationCode, pts);
        }

        /// <summary>
        /// Returns the tbAIPReference text. When the field is absent or xmlData.IsNullOrEmpty
        /// rejects its text, it returns string.Empty, never null.
        /// </summary>
        public string GetApplicationNumber()
        {
            string applicationId = string.Empty;
            XmlNode applicationNode = fafData.SelectSingleNode("/data/field[@name='tbAIPReference']");
            if (applicationNode != null)
            {
                string appNumber = applicationNode.InnerText;
                //Now applicationId is not always returnrd from database, therefore we have to handle it.
                if (!xmlData.IsNullOrEmpty(appNumber))
                {
                    applicationId = appNumber;
                }
            }
            return applicationId;
        }

        /// <summary>
        /// The cboNetwork value attribute holds a route id, which becomes a name only when the
        /// current user is an AdministratorInfo and the id parses as a uint. Otherwise the result
        /// is string.Empty, for example for "abc" or "-1".
        /// </summary>
        public string GetClubName()
        {
            string clubName = string.Empty;
            XmlNode route = this.fafData.SelectSingleNode("/data/field[@name='cboNetwork']/@value");
            if (route != null)
            {
                string routeOID = route.InnerText;
                uint pid = 0;
                AdministratorInfo admin = this.registration.GetUserInformation() as AdministratorInfo;
                if (admin != null && UInt32.TryParse(routeOID, out pid))
                {

                    // A route id the administrator does not have leaves clubName empty, through
                    // the null check below.
                    DorraBex.Registration.Core.Route routeInfo = admin.GetRoute(pid);
                    {
                        if (routeInfo != null)
                        {
                            clubName = routeInfo.Name;
                        }
                    }
                }
            }
            return clubName;
        }

        /// <summary>
        /// product must be non-null. A positive HWCAmount is shown through Product.Format after a
        /// pound sign, and zero or a negative amount gives "Not Requested".
        /// </summary>
        public string GetHelpWithCosts(DorraBex.Products.Product product)
        {

            if (product.HWCAmount > 0)
            {
                return string.Format("Requested - £{0}", DorraBex.Products.Product.Format(product.HWCAmount));
            }
            else
            {
                return "Not Requested";
            }


        }
        /// <summary>
        /// Get the applicant's current address
        /// </summary>
        /// <param name="applicantIndex">One-based applicant index</param>
        /// <returns>Address lines, or null when no address is available</returns>
        public System.Collections.ArrayList GetApplicantCurrentAddress(int applicantIndex)
        {
            // Stays null when applicantIndex is not positive, when no address node exists, or when
            // MakeAddressList rejects the address.
            System.Collections.ArrayList addressList = null;
            XmlNode selectedNode;
            // The field-name prefix follows whichever node is found: addressCurrentOptional for
            // the optional address, addressCurrent for the DIP address.
            string currentAddressOptional = "addressCurrentOptional";

            // The index goes straight into an XPath position, where 0 or a negative value would
            // match nothing.
            if (applicantIndex > 0)
            {
                // First, try to retrieve the optional current address
                selectedNode = this.fafData.SelectSingleNode(string.Format("/data/applicant_list/applicant[{0}]/current_address_optional[@in_scope='1']", applicantIndex));

                // If null, then just get the original address from the DIP part of the application
                if (selectedNode == null)
                {
                    // Used when the optional address is absent or its in_scope is not "1".
                    selectedNode = this.fafData.SelectSingleNode(string.Format("/data/applicant_list/applicant[{0}]/address_from_dip", applicantIndex));
                    currentAddressOptional = "addressCurrent";
                }

                if (selectedNode != null)
                {
                    // Every one of the eight fields must exist under the selected node, because
                    // each result is dereferenced directly.
                    string houseName = selectedNode.SelectSingleNode(string.Format("field[@name='{0}.tbHouseName']", currentAddressOptional)).InnerText;
                    string flatNum = selectedNode.SelectSingleNode(string.Format("field[@name='{0}.tbFlatFloorNumber']", currentAddressOptional)).InnerText;
                    string houseNum = selectedNode.SelectSingleNode(string.Format("field[@name='{0}.tbHouseNumber']", currentAddressOptional)).InnerText;
                    string street = selectedNode.SelectSingleNode(string.Format("field[@name='{0}.tbStreet']", currentAddressOptional)).InnerText;
                    string district = selectedNode.SelectSingleNode(string.Format("field[@name='{0}.tbDistrict']", currentAddressOptional)).InnerText;
                    string town = selectedNode.SelectSingleNode(string.Format("field[@name='{0}.tbTown']", currentAddressOptional)).InnerText;
                    string county = selectedNode.SelectSingleNode(string.Format("field[@name='{0}.tbCounty']", currentAddressOptional)).InnerText;
                    string postCode = selectedNode.SelectSingleNode(string.Format("field[@name='{0}.postcode1']", currentAddressOptional)).InnerText;
                    // Values are normalised to string.Empty so that MakeAddressList's Length
                    // checks never meet null.
                    addressList = MakeAddressList
                        (
                        (xmlData.IsNullOrEmpty(houseName) ? string.Empty : houseName),
                        (xmlData.IsNullOrEmpty(flatNum) ? string.Empty : flatNum),
                        (xmlData.IsNullOrEmpty(houseNum) ? string.Empty : houseNum),
                        (xmlData.IsNullOrEmpty(street) ? string.Empty : street),
                        (xmlData.IsNullOrEmpty(district) ? string.Empty : district),
                        (xmlData.IsNullOrEmpty(town) ? string.Empty : town),
                        (xmlData.IsNullOrEmpty(county) ? string.Empty : county),
                        (xmlData.IsNullOrEmpty(postCode) ? string.Empty : postCode)
                        );
                }
            }

            return addressList;
        }

        /// <summary>
        /// Coverting to array of postboxes based on app data
        /// </summary>
        /// <param name="houseName">House Name</param>
        /// <param name="flatNumber">FlatNumber</param>
        /// <param name="houseNumber">House Number</param>
        /// <param name="street">Street Name</param>
        /// <param name="district">District</param>
        /// <param name="town">Town Name</param>
        /// <param name="county">County Name</param>
        /// <param name="postCode">Postcode</param>
        /// <returns>Array of post boxes</returns>
        public static System.Collections.ArrayList MakeAddressList(string houseName, string flatNumber, string houseNumber,
            string street, string district, string town, string county, string postCode)
        {
            // All arguments must be non-null. Street, town, postcode and at least one of house
            // name or house number are required, otherwise the result is null.
            if ((houseName.Length == 0 && houseNumber.Length == 0) || street.Length == 0 || town.Length == 0 || postCode.Length == 0)
            {
                return null;
            }

            System.Collections.ArrayList addresses = new System.Collections.ArrayList();

            // With house name "Rose Court", flat "3", number "12" and street "High St", this gives
            // "3 Rose Court" then "High St", and the house number is dropped. Without the flat it
            // gives "Rose Court" then "12 High St".
            if (houseName.Length > 0)
            {
                if (flatNumber.Length > 0)
                {
                    addresses.Add(String.Format("{0} {1}", flatNumber, houseName));
                    addresses.Add(street);
                }
                else
                {
                    addresses.Add(houseName);
                    if (houseNumber.Length > 0)
                    {
                        addresses.Add(string.Format("{0} {1}", houseNumber, street));
                    }
                    else
                    {
                        addresses.Add(street);
                    }
                }
            }
            else if (houseNumber.Length > 0)
            {
                // With no house name, the flat number gets its own line before "12 High St".
                if (flatNumber.Length > 0)
                {
                    addresses.Add(flatNumber);
                }

                addresses.Add(string.Format("{0} {1}", houseNumber, street));
            }

            if (district.Length > 0)
            {
                addresses.Add(district);
            }

            addresses.Add(town);

            if (county.Length > 0)
            {
                addresses.Add(county);
            }

            // Hyphens in the postcode become spaces, so "AB1-2CD" becomes "AB1 2CD".
            addresses.Add(postCode.Replace("-", " "));

            return addresses;
        }

        /// <summary>
        /// Determines whether the property uses a solicitor other than the panel solicitor.
        /// </summary>
        /// <param name="propertyIndex">Zero-based property index</param>
        public bool PropertyUsesNonNRSolicitor(int propertyIndex)
        {
            // Only a value of "2" returns true. An absent property, field or attribute, or any
            // other value, returns false.
            XmlNode fieldNode = this.fafData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='yesNoUseNRSolicitor']/@value", propertyIndex + 1));
            if (fieldNode != null)
            {
                if (fieldNode.InnerText == "2")
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Only Hidden and Shown are produced in this document.
    /// </summary>
    public enum PaymentTabState
    {
        NoChange,

        Hidden,

        Shown
    }
}
