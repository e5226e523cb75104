/*
 * Reads one applicant address from an XML node of form fields and exposes each part as a string.
 * Plain address parts are matched by a field name containing "." plus a field key, then read
 * through xmlData.ReadNodeValueAsStringOrNull. The occupancy and current-address answers also
 * check the field's in-scope state through ModelUtils.ObsoleteIsInScope before using its value
 * attribute. Nothing is cached, so every property queries the node again on each read.
 */
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.FAF
{
    /// <summary>
    /// class for accessing applicant's address data
    /// </summary>
    public class FafApplicantAddressInfo : IApplicantAddressInfo
    {
        /// <summary>
        /// Either an address_from_dip node or a current_address_optional node. It can be null, in
        /// which case the plain address parts return null.
        /// </summary>
        private readonly XmlNode _addressData;

        public FafApplicantAddressInfo(XmlNode addressData)
        {
            _addressData = addressData;
        }

        public string HouseName
        {
            get{ return GetAddressFieldData("tbHouseName"); }
        }
    
        public string FlatFloorNumber
        {
            get{ return GetAddressFieldData("tbFlatFloorNumber"); }
        }
    
        public string HouseNumber
        {
            get{ return GetAddressFieldData("tbHouseNumber"); }
        }
    
        public string Street
        {
            get{ return GetAddressFieldData("tbStreet"); }
        }
    
        public string District
        {
            get{ return GetAddressFieldData("tbDistrict"); }
        }

        public string Town
        {
            get{ return GetAddressFieldData("tbTown"); }
        }
    
        public string County
        {
            get{ return GetAddressFieldData("tbCounty"); }
        }
    
        public string Postcode
        {
            get{ return GetAddressFieldData("postcode1"); }
        }
    
        /// <summary>
        /// Always returns an empty string, never null, for every address.
        /// </summary>
        public string DateMovedIn
        {
            get { return string.Empty; }
        }
    
        public string NatureOfOccupancy
        {
            get 
            {
                // The mandatory field is tried first, and the optional variant is used only when
                // the mandatory one is absent.
                var occupancyElement = _addressData.SelectSingleNode("field[@name='cmbNatureOfOccupancy']") ?? _addressData.SelectSingleNode("field[@name='cmbNatureOfOccupancyOptional']");
                bool occupancyIsInScope = ModelUtils.ObsoleteIsInScope(occupancyElement);
                var occupancyValue = occupancyElement.Attributes["value"].Value;
                // Yields null both when the field is out of scope and when ModelUtils.IsNull
                // rejects the value.
                if (occupancyIsInScope && !ModelUtils.IsNull(occupancyValue))
                {
                    return occupancyValue; 
                }
                return null;
            }
        }

        public bool IsCurrentAddress
        {
            get
            {
                // A current_address_optional node counts as current without looking at any field.
                if (IsAddressDataCurrentOptionalNode())
                {
                    return true;
                }

                var payingRentElement = _addressData.SelectSingleNode("field[@name='yesNoCurrentAddress']");
                bool payingRentIsInScope = ModelUtils.ObsoleteIsInScope(payingRentElement);
                // Only "2" counts as no. Any other value counts as yes, including an empty value,
                // so "1" and "" both give true when the field is in scope.
                var payingRentValue = payingRentElement.Attributes["value"].Value == "2" ? false : true;

                return payingRentIsInScope && payingRentValue;
            }
        }

        private bool IsAddressDataCurrentOptionalNode()
        {
            return "current_address_optional".Equals(_addressData.Name);
        }

        /// <summary>
        /// Matching uses a substring, so a name such as "grp.tbStreet" qualifies for "tbStreet",
        /// and so does any longer name that contains ".tbStreet".
        /// </summary>
        private string GetAddressFieldData(string fieldName)
        {
            string value = null;
            if (_addressData != null)
            {
                string xpathToProperty = string.Format("field[contains(@name,'.{0}')]", fieldName);
                value = xmlData.ReadNodeValueAsStringOrNull(_addressData, xpathToProperty);
            }
            return value;
        }
    }
}
