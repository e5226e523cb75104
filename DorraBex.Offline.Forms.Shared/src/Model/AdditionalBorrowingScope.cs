/*
 * Reads and sets scope flags on a property node's additional-borrowing fields: the total amount,
 * the explained amount and the whole AdditionalBorrowing purpose container. It wraps the same node
 * as AdditionalBorrowing, so switching Amount or ExplainedAmount here turns those getters between
 * the parsed value and 0.
 */
using System.Xml;
using DorraBex.Utilities.XmlUtils;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class AdditionalBorrowingScope
    {
        private readonly XmlNode _propertyData;

        public AdditionalBorrowingScope(XmlNode propertyData)
        {
            _propertyData = propertyData;
        }

        public bool Amount
        {
            get
            {
                return _propertyData.SelectSingleNode("field[@name='txtAdditionalAmount']").IsInScope();
            }

            set
            {
                _propertyData.SelectSingleNode("field[@name='txtAdditionalAmount']").SetNodeScope(value);
            }
        }

        public bool ExplainedAmount
        {
            get
            {
                return _propertyData.SelectSingleNode("field[@name='txtExplainedAmount']").IsInScope();
            }

            set
            {
                _propertyData.SelectSingleNode("field[@name='txtExplainedAmount']").SetNodeScope(value);
            }
        }

        public bool Purposes
        {
            get
            {
                // This flag belongs to the container node; the purpose list filters its children
                // by their own in_scope attribute, not by this flag.
                return _propertyData.SelectSingleNode("AdditionalBorrowing").IsInScope();
            }

            set
            {
                _propertyData.SelectSingleNode("AdditionalBorrowing").SetNodeScope(value);
            }
        }
    }
}
