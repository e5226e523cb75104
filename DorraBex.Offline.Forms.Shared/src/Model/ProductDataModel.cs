/*
 * Reads and writes product fields of a form data node. Scheme code, type and group are stored
 * twice, as the inner text of a plain product field and as the value attribute of the matching
 * groupScheme combo field, so their setters update both while their getters read only the combo
 * attribute. Name, description, effective date and HWC amount live only as inner text. Setters
 * skip any missing field, while getters dereference their node directly.
 */
using System;
using System.Xml;
using DorraBex.Shared.Utilities;
using Product = DorraBex.Products.Product;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class ProductDataModel : IProductDataModel
    {
        private readonly XmlNode _dataNode;

        public ProductDataModel(XmlNode dataNode)
        {
            _dataNode = dataNode;
        }

        public string SchemeCode
        {
            get
            {
                var value = _dataNode.SelectSingleNode("field[@name='groupScheme.cboProduct']/@value").Value;
                // Only the scheme code passes through ModelUtils.IsNull; type and group return the
                // raw attribute value.
                if (ModelUtils.IsNull(value))
                {
                    return null;
                }
                return value;
            }

            set
            {
                SetProductNodeValue("schemeCode", value);

                // Text first, then combo attribute; each call skips a missing field on its own, so
                // one may be updated without the other.
                SetProductNodeAttributeValue("groupScheme.cboProduct", value);
            }
        }

        public string TypeName
        {
            get
            {
                var value = _dataNode.SelectSingleNode("field[@name='groupScheme.cboProductType']/@value").Value;
                return value;
            }

            set
            {
                SetProductNodeValue("productType", value);

                SetProductNodeAttributeValue("groupScheme.cboProductType", value);
            }
        }

        public string GroupName
        {
            get
            {
                var value = _dataNode.SelectSingleNode("field[@name='groupScheme.cboProductGroup']/@value").Value;
                return value;
            }

            set
            {
                SetProductNodeValue("productGroup", value);

                SetProductNodeAttributeValue("groupScheme.cboProductGroup", value);
            }
        }

        public string Name
        {
            get
            {
                var node = _dataNode.SelectSingleNode("field[@name='productName']");
                return node.InnerText;
            }
            set
            {
                SetProductNodeValue("productName", value);
            }
        }

        public string Description
        {
            get
            {
                var node = _dataNode.SelectSingleNode("field[@name='productDescription']");
                return node.InnerText;
            }
            set
            {
                SetProductNodeValue("productDescription", value);
            }
        }

        public DateTime? EffectiveDate
        {
            get
            {
                var node = _dataNode.SelectSingleNode("field[@name='productEffectiveDate']");
                // The setter writes an empty string for a null date, so Utils.ConvertToDate
                // receives empty text in that case.
                return Utils.ConvertToDate(node.InnerText);
            }
            set
            {
                if (!value.HasValue)
                {
                    SetProductNodeValue("productEffectiveDate", string.Empty);
                    return;
                }
                // Product.Format turns the date into the stored text, which the getter reads back
                // through Utils.ConvertToDate.
                SetProductNodeValue("productEffectiveDate", Product.Format(value.Value));
            }
        }

        public decimal HWCAmount
        {
            get
            {
                var node = _dataNode.SelectSingleNode("field[@name='productHWCAmount']");
                // decimal.Parse uses the current culture and throws FormatException on empty or
                // non-numeric text.
                return decimal.Parse(node.InnerText);
            }
            set
            {
                SetProductNodeValue("productHWCAmount", Product.Format(value));
            }
        }

        private void SetProductNodeValue(string fieldName, string value)
        {
            // fieldName is placed into the XPath unescaped, so it must contain no single quote;
            // every caller in this class passes a fixed name.
            var node = _dataNode.SelectSingleNode(string.Format("field[@name='{0}']", fieldName));
            if (node != null)
            {
                node.InnerText = value;
            }
        }

        private void SetProductNodeAttributeValue(string fieldName, string value)
        {
            // Targets the value attribute rather than the element text, and a field lacking that
            // attribute is left unchanged.
            var node = _dataNode.SelectSingleNode(string.Format("field[@name='{0}']/@value", fieldName));
            if (node != null)
            {
                node.Value = value;
            }
        }
    }
}
