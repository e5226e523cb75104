/*
 * Wraps one Property element, reading and writing its fields directly in the XML. The mortgage and
 * description views are built over the same node.
 */
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class Property : IProperty
    {
        private readonly XmlNode _propertyData;
        
        public Property(XmlNode propertyData)
        {
            _propertyData = propertyData;
        }

        public int Position
        {
            get
            {
                // Counts every earlier Property sibling, in scope or not, and adds one. Example:
                // the third Property element has two earlier siblings, so its position is 3.
                var previousMortgages = _propertyData.SelectNodes("preceding-sibling::Property");
                return previousMortgages.Count + 1;
            }
        }

        public bool IsPrimaryResidence
        {
            get
            {
                // The field and its value attribute must exist. Only "1" means yes, and any other
                // value reads as false.
                string valueStr = _propertyData.SelectSingleNode("field[@name='yesNoPropertyMainResidence']/@value").Value;
                return (valueStr == "1");
            }
            set
            {
                // Writes "1" for yes and "2" for no, matching the form's yes/no coding.
                string valueStr = value ? "1" : "2";
                _propertyData.SelectSingleNode("field[@name='yesNoPropertyMainResidence']/@value").Value = valueStr;
            }
        }

        public bool RelativeToOccupy
        {
            get
            {
                string valueStr = _propertyData.SelectSingleNode("field[@name='yesNoRelativeOccupy']/@value").Value;
                return (valueStr == "1");
            }
            set
            {
                string valueStr = value ? "1" : "2";
                _propertyData.SelectSingleNode("field[@name='yesNoRelativeOccupy']/@value").Value = valueStr;
            }
        }

        public string Location
        {
            get { return _propertyData.SelectSingleNodeAsString("field[@name='cmbPropertyIn']/@value"); }
            set { _propertyData.SetInnerText("field[@name='cmbPropertyIn']/@value", value); }
        } 

        public IMortgageDetails MortgageDetails
        {
            // A new wrapper over the same node is made on each access, so nothing is cached
            // between calls.
            get { return new MortgageDetails(_propertyData); }
        }

        public IPropertyDescription PropertyDescription
        {
            get { return new PropertyDescription(_propertyData); }
        }
    }
}
