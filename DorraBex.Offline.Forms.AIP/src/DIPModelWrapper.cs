/*
 * Reads DIP form answers from the form XML held by the ModelWrapper base and turns them into
 * display values: loan type text, club name, loan term, money amounts, addresses and applicant
 * names. Most getters run one XPath query and fall back to an empty string, zero or null when a
 * node is missing or empty. Property and applicant lookups take 1-based positions, as XPath does.
 * The address getters gather raw field text and hand it to MakeAddressList, which decides the line
 * layout. GetClubName also needs the registration service captured in the constructor.
 */
using System;
using System.Collections;
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Registration;
using DorraBex.Registration.Core;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.AIP
{
    public class DIPModelWrapper : ModelWrapper
    {
        /// <summary>
        /// Registration service taken from RegistrationManager at construction; GetClubName reads
        /// user information through it.
        /// </summary>
        private IRegistrationService registration;

        public DIPModelWrapper(XmlNode dipData, XmlNode refData)
            :base(dipData, refData)
        {
            this.registration = RegistrationManager.RegistrationService;
        }

        public string GetLoanType()
        {
            string loanType = string.Empty;

            // The value attribute holds a code: "1" gives "New Loan" and "2" gives "Remortgage".
            // Any other code, or no node at all, gives an empty string. IsNewLoanApplication
            // compares against this exact text.
            XmlNode loanTypeIndex = _formData.SelectSingleNode("/data/field[@name='grpbxLoanType.newLoanOrRemortgage1']/@value");
            if (loanTypeIndex != null)
            {
                string lt = loanTypeIndex.InnerText;
                if (lt == "1")
                {
                    loanType = "New Loan";
                }
                else if (lt == "2")
                {
                    loanType = "Remortgage";
                }
            }

            return loanType;
        }

        public string GetClubName()
        {
            string clubName = string.Empty;

            // The route combo stores a numeric route id, which is parsed as uint and looked up on
            // the AdministratorInfo that the registration service returns.
            XmlNode selectRouteIndex = _formData.SelectSingleNode("/data/field[@name='cmbRoute']/@value");
            if (selectRouteIndex != null)
            {
                string routeId = selectRouteIndex.InnerText;

                uint iRouteId = 0;
                // The as-cast yields null when the user information is not an AdministratorInfo.
                // The club name then stays empty, as it also does when the id does not parse or no
                // route matches.
                AdministratorInfo ai = registration.GetUserInformation() as AdministratorInfo;
                if (ai != null && uint.TryParse(routeId, out iRouteId))
                {
                    DorraBex.Registration.Core.Route r = ai.GetRoute(iRouteId);
                    if (r != null)
                    {
                        clubName = r.Name;
                    }
                }
            }

            return clubName;
        }

        public string GetTermOfLoan(int propertyIndex)
        {
            string term = string.Empty;

            // XPath positions start at 1, so an index of 0 or below returns the empty default
            // without querying.
            if (propertyIndex > 0) {
                XmlNode term_node = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbTermOfLoan']", propertyIndex));
                if (term_node != null) {
                    string loanterm = term_node.InnerText;
                    // A stored term of "25" becomes "25 years"; a missing node or empty text
                    // leaves the result empty.
                    if (!xmlData.IsNullOrEmpty(loanterm)) {
                        term = string.Format("{0} {1}", loanterm, "years");
                    }
                }
            }

            return term;
        }

        public int GetPurchasePrice(int propertyIndex)
        {
            int iPrice = 0;

            if (propertyIndex > 0) {
                XmlNode node = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbPurchasePrice']", propertyIndex));
                if (node != null) {
                    string purchasePrice = node.InnerText;
                    if (!xmlData.IsNullOrEmpty(purchasePrice)) {
                        // Text is converted with 0 passed as the default; a missing node or empty
                        // text skips conversion and leaves the price at 0.
                        iPrice = DorraBex.Shared.Utilities.Utils.ConvertToInt(purchasePrice, 0);
                    }
                }
            } 

            return iPrice;
        }

        public int GetSecuredLoan(int propertyIndex)
        {
            int iPrice = 0;

            if (propertyIndex > 0) {
                // Same pattern as GetPurchasePrice, reading the secured loan amount field of the
                // given property.
                XmlNode node = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbSecuredLoanAmount']", propertyIndex));
                if (node != null) {
                    string secLoanVal = node.InnerText;
                    if (!xmlData.IsNullOrEmpty(secLoanVal)) {
                        iPrice = DorraBex.Shared.Utilities.Utils.ConvertToInt(secLoanVal, 0);
                    }
                }
            } 

            return iPrice;
        }

        public int GetUnsecuredLoan(int propertyIndex)
        {
            int iPrice = 0;

            if (propertyIndex > 0) {
                // Same pattern again, for the unsecured loan amount field.
                XmlNode node = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbUnsecuredLoanAmount']", propertyIndex));
                if (node != null) {
                    string unSecLoanVal = node.InnerText;
                    if (!xmlData.IsNullOrEmpty(unSecLoanVal)) {
                        iPrice = DorraBex.Shared.Utilities.Utils.ConvertToInt(unSecLoanVal, 0);
                    }
                }
            }

            return iPrice;
        }

        public ArrayList GetPropertyAddress(int propertyIndex)
        {

            ArrayList alAddress = null;

            // All eight address fields are read from the given property and empty values are
            // normalised to string.Empty. MakeAddressList then decides whether the address is
            // complete enough to return, or gives null.
            if (propertyIndex > 0) {

                string houseName = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbHouseNameProp']", propertyIndex)).InnerText;
                string flatNumber = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbFlatFloorNumberProp']", propertyIndex)).InnerText;
                string houseNumber = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbHouseNumberProp']", propertyIndex)).InnerText;
                string street = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbStreetProp']", propertyIndex)).InnerText;
                string district = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbDistrictProp']", propertyIndex)).InnerText;
                string town = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbTownProp']", propertyIndex)).InnerText;
                string county = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='tbCountyProp']", propertyIndex)).InnerText;
                string postcode = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='postcodeProp']", propertyIndex)).InnerText;

                alAddress = MakeAddressList(
                    xmlData.IsNullOrEmpty(houseName) ? string.Empty : houseName,
                    xmlData.IsNullOrEmpty(flatNumber) ? string.Empty : flatNumber,
                    xmlData.IsNullOrEmpty(houseNumber) ? string.Empty : houseNumber,
                    xmlData.IsNullOrEmpty(street) ? string.Empty : street,
                    xmlData.IsNullOrEmpty(district) ? string.Empty : district,
                    xmlData.IsNullOrEmpty(town) ? string.Empty : town,
                    xmlData.IsNullOrEmpty(county) ? string.Empty : county,
                    xmlData.IsNullOrEmpty(postcode) ? string.Empty : postcode);
            }

            return alAddress;
        }

        public ArrayList GetApplicantCurrentAddress(int applicantIndex)
        {
            ArrayList alAddress = null;

            if (applicantIndex > 0) {
                // The current address node is found under the 1-based applicant position; if it is
                // absent the result stays null. The field names differ from the property ones, but
                // they feed MakeAddressList in the same argument order.
                XmlNode current_address_node = _formData.SelectSingleNode(string.Format("/data/applicant_list/applicant[{0}]/current_address", applicantIndex));
                if (current_address_node != null) {
                    string houseName = current_address_node.SelectSingleNode("field[@name='tbHouseName2']").InnerText;
                    string flatNumber = current_address_node.SelectSingleNode("field[@name='tbFlatFloorNumber2']").InnerText;
                    string houseNumber = current_address_node.SelectSingleNode("field[@name='tbHouseNumber2']").InnerText;
                    string street = current_address_node.SelectSingleNode("field[@name='tbStreet2']").InnerText;
                    string district = current_address_node.SelectSingleNode("field[@name='tbDistrict2']").InnerText;
                    string town = current_address_node.SelectSingleNode("field[@name='tbTown2']").InnerText;
                    string county = current_address_node.SelectSingleNode("field[@name='tbCounty2']").InnerText;
                    string postcode = current_address_node.SelectSingleNode("field[@name='postcode2']").InnerText;
                    alAddress = MakeAddressList(
                        xmlData.IsNullOrEmpty(houseName) ? string.Empty : houseName,
                        xmlData.IsNullOrEmpty(flatNumber) ? string.Empty : flatNumber,
                        xmlData.IsNullOrEmpty(houseNumber) ? string.Empty : houseNumber,
                        xmlData.IsNullOrEmpty(street) ? string.Empty : street,
                        xmlData.IsNullOrEmpty(district) ? string.Empty : district,
                        xmlData.IsNullOrEmpty(town) ? string.Empty : town,
                        xmlData.IsNullOrEmpty(county) ? string.Empty : county,
                        xmlData.IsNullOrEmpty(postcode) ? string.Empty : postcode);
                }
            }

            return alAddress;
        }
        public bool HasPropertyDetails(int propertyIndex)
        {
            if (propertyIndex > 0) {
                // Only the exact value "1" counts as yes; a missing node, any other value or a
                // non-positive index gives false.
                XmlNode completePropDetailsNowNode = _formData.SelectSingleNode(string.Format("/data/Property_list/Property[{0}]/field[@name='yesNoCompletePropDetailsNow']/@value", propertyIndex));
                if (completePropDetailsNowNode != null) {
                    if (completePropDetailsNowNode.InnerText == "1") {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsNewLoanApplication()
        {
            // Relies on GetLoanType's text, so any code other than "1" also counts as not new.
            string loanType = GetLoanType();
            if (loanType != "New Loan")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public int GetApplicantCount()
        {
            int iNoApplicants = 1;

            // A joint flag of "1" means two applicants; anything else, including no node, means
            // one.
            XmlNode yesnojointIndex = _formData.SelectSingleNode("/data/field[@name='grpbxJoint.yesNoJoint']/@value");
            if (yesnojointIndex != null)
            {
                string joint = yesnojointIndex.InnerText;
                if (joint == "1")
                {
                    iNoApplicants = 2;
                }
            }

            return iNoApplicants;
        }

        public string GetApplicantFullNames(bool includeTitle, bool includeMiddleNames)
        {
            string sNames = string.Empty;
            // Each name is built by GetApplicantFullName with the same options, and the names are
            // joined with " & ", e.g. "Ms Kim Ray & Mr Lee Ray".
            for (int i = 1; i <= GetApplicantCount(); ++i)
            {
                sNames += (i > 1 ? " & " : string.Empty) + GetApplicantFullName(i, includeTitle, includeMiddleNames);
            }

            return sNames;
        }

        public string GetApplicantFullName(int applicantIndex, bool includeTitle, bool includeMiddleNames)
        {
            string sName = string.Empty;
            XmlNode appNameNode = _formData.SelectSingleNode(string.Format("/data/applicant_list/applicant[{0}]", applicantIndex));
            // An index beyond the count from GetApplicantCount yields an empty name, even if a
            // node for that applicant exists in the XML.
            if (appNameNode != null && applicantIndex <= GetApplicantCount())
            {
                string forename = appNameNode.SelectSingleNode("field[@name='tbForename12']").InnerText;
                string surname = appNameNode.SelectSingleNode("field[@name='tbSurname2']").InnerText;

                if (includeTitle)
                {
                    // The title is stored as a code in the value attribute and turned into text
                    // through the reference data.
                    string titleIndex = appNameNode.SelectSingleNode("field[@name='cmbTitle2']/@value").InnerText;
                    string title = RefDataModel.GetTitle(titleIndex, _refData);
                    if (!xmlData.IsNullOrEmpty(title))
                    {
                        // Each part gets one leading space only when the name already holds text,
                        // so skipped parts leave no leading or double spaces.
                        sName += (sName.Length == 0 ? string.Empty : " ") + title;
                    }
                }

                if (!xmlData.IsNullOrEmpty(forename))
                {
                    sName += (sName.Length == 0 ? string.Empty : " ") + forename;
                }


                // Middle names come from the second and third forename fields and sit between
                // forename and surname, e.g. "Ms", "Kim", "Jo", "Ray" gives "Ms Kim Jo Ray".
                if (includeMiddleNames)
                {
                    string middlename = appNameNode.SelectSingleNode("field[@name='tbForename22']").InnerText;
                    string lastname = appNameNode.SelectSingleNode("field[@name='tbForename32']").InnerText;
                    if (!xmlData.IsNullOrEmpty(middlename))
                    {
                        sName += (sName.Length == 0 ? string.Empty : " ") + middlename;
                    }

                    if (!xmlData.IsNullOrEmpty(lastname))
                    {
                        sName += (sName.Length == 0 ? string.Empty : " ") + lastname;
                    }
                }

                if (!xmlData.IsNullOrEmpty(surname))
                {
                    sName += (sName.Length == 0 ? string.Empty : " ") + surname;
                }
            }

            return sName;
        }


        /// <summary>
        /// Builds the ordered lines of an address, or returns null unless there is a house name or
        /// number, a street, a town and a postcode. Callers pass empty strings rather than null for
        /// missing parts, since the Length of every argument is read.
        /// </summary>
        public static ArrayList MakeAddressList(string houseName, string flatNumber, string houseNumber, string street, string district, string town, string county, string postCode)
        {
            if ((houseName.Length == 0 && houseNumber.Length == 0) || street.Length == 0 || town.Length == 0 || postCode.Length == 0)
            {
                return null;
            }
            else
            {
                ArrayList alAddress = new ArrayList();

                // With a house name and a flat number, the first line is the flat plus the name,
                // and the house number is not used. For example, flat "2", name "Oak House",
                // number "5" and street "Hill Road" give "2 Oak House" then "Hill Road".
                if (houseName.Length > 0)
                {
                    if (flatNumber.Length > 0)
                    {
                        alAddress.Add(string.Format("{0} {1}", flatNumber, houseName));
                        alAddress.Add(street);
                    }
                    else
                    {
                        alAddress.Add(houseName);

                        // Without a flat, the house name takes a line of its own and any house
                        // number goes in front of the street.
                        if (houseNumber.Length > 0)
                        {
                            alAddress.Add(string.Format("{0} {1}", houseNumber, street));
                        }
                        else
                        {
                            alAddress.Add(street);
                        }
                    }
                }
                else if (houseNumber.Length > 0)
                {
                    // Without a house name, a flat number gets its own line above the "number
                    // street" line.
                    if (flatNumber.Length > 0)
                    {
                        alAddress.Add(flatNumber);
                    }
                    alAddress.Add(string.Format("{0} {1}", houseNumber, street));
                }

                // District and county are optional lines; town and postcode always appear.
                if (district.Length > 0)
                {
                    alAddress.Add(district);
                }
                alAddress.Add(town);
                if (county.Length > 0)
                {
                    alAddress.Add(county);
                }
                // Hyphens in the postcode become spaces, so "AB1-2CD" is shown as "AB1 2CD".
                alAddress.Add(postCode.Replace("-", " "));

                return alAddress;
            }
        }

        /// <summary>
        /// Looks up the given id in the reference data held by the base class.
        /// </summary>
        public string GetInformationMessage(string ixveLorId)
        {
            return RefDataModel.GetInformationMessage(ixveLorId, _refData);
        }
    }
}
