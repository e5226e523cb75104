/*
 * Wraps one Property node and exposes its fields along with loan, mortgage and description views.
 * Every one of those views is built over the same property node, so the loan fields are read
 * straight from the property's fields. RelativeToOccupy and Location also write back into the
 * node.
 */
using System.Xml;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.Shared.Model.Enums;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
    public partial class DipProperty : IDipProperty, IProperty
    {
        private readonly XmlNode _propertyData;

        public DipProperty(XmlNode propertyData)
        {
            _propertyData = propertyData;
        }

        public int Position
        {
            get
            {
                // Counts every earlier Property sibling, including out-of-scope ones, so this can
                // differ from the property's index in BaseDipPropertyList plus one.
                return _propertyData.SelectNodes("preceding-sibling::Property").Count + 1;
            }
        }

        /// <summary>
        /// indicates whether the property is a primary residence
        /// </summary>
        public bool IsPrimaryResidence
        {
            get
            {
                var primaryResidenceNode = _propertyData.SelectSingleNode("field[@name='ynPrimaryResidence']");
                bool isInScope = ModelUtils.ObsoleteIsInScope(primaryResidenceNode);
                bool isPrimaryResidence = primaryResidenceNode.Attributes["value"].Value == "1";

                return isInScope && isPrimaryResidence;
            }
        }

        /// <summary>
        /// Returns the loan associated to the property
        /// </summary>
        public IPropertyLoan AssociatedLoan
        {
            get { return new PropertyLoan(_propertyData); }
        }

        public bool RelativeToOccupy
        {
            get { return _propertyData.SelectSingleNode("field[@name='yesNoRelativeOccupy']/@value").Value == "1"; }
            // A false value is stored as "2", the form's "no" code, rather than being cleared.
            set { _propertyData.SelectSingleNode("field[@name='yesNoRelativeOccupy']/@value").Value = value ? "1" : "2"; }
        }

        public string Location
        {
            get { return _propertyData.SelectSingleNodeAsString("field[@name='cmbPropertyIn']/@value"); }
            set { _propertyData.SetInnerText("field[@name='cmbPropertyIn']/@value", value); }
        }

        public IMortgageDetails MortgageDetails
        {
            get { return new MortgageDetails(_propertyData); }
        }

        public IPropertyDescription PropertyDescription
        {
            get { return new PropertyDescription(_propertyData); }
        }
    }
}
