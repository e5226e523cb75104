/*
 * Reads the additional-borrowing amounts from a property data node and hands out purpose-list and
 * scope wrappers over the same XML. Each amount getter looks up a field's value attribute by XPath
 * and returns 0 when it is missing, empty, out of scope or not an integer, since a failed TryParse
 * also leaves 0. Purposes wraps the child AdditionalBorrowing node, while Scope wraps the property
 * node itself, so scope set through it changes what these getters return.
 */
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class AdditionalBorrowing
    {
        private readonly XmlNode _propertyData;

        public AdditionalBorrowing(XmlNode propertyData)
        {
            _propertyData = propertyData;
        }

        public int Amount
        {
            get
            {
                var amount = 0;
                // The XPath selects the value attribute, so an absent field gives null and the
                // amount stays 0.
                var data = _propertyData.SelectSingleNode("field[@name='txtAdditionalAmount']/@value");
                var amountValue = data != null ? data.Value : null;
                // A non-empty string proves data is not null, so this order of checks keeps
                // IsInScope from being called on a missing attribute.
                if (!string.IsNullOrEmpty(amountValue) && data.IsInScope())
                {
                    int.TryParse(amountValue, out amount);
                }
                return amount;
            }
        }

        public int ExplainedAmount
        {
            get
            {
                var amount = 0;
                var data = _propertyData.SelectSingleNode("field[@name='txtExplainedAmount']/@value");
                var amountValue = data != null ? data.Value : null;
                if (!string.IsNullOrEmpty(amountValue) && data.IsInScope())
                {
                    int.TryParse(amountValue, out amount);
                }
                return amount;
            }
        }

        public AdditionalBorrowingPurposeList Purposes
        {
            get
            {
                var purposeList = _propertyData.SelectSingleNode("AdditionalBorrowing");
                // A new wrapper is built on every read over the live node, so nothing is cached
                // between calls.
                return new AdditionalBorrowingPurposeList(purposeList);
            }
        }

        public AdditionalBorrowingScope Scope
        {
            get
            {
                return new AdditionalBorrowingScope(_propertyData);
            }
        }
    }
}
