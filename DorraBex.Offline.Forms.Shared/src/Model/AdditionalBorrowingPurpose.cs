/*
 * Wraps one Purpose node of an additional-borrowing list, reading its portion amount and purpose
 * code by XPath and giving a scope wrapper over the same node. Amount is 0 unless the value
 * attribute exists, is in scope and parses as an int, for example 'abc' gives 0.
 */
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class AdditionalBorrowingPurpose
    {
        private readonly XmlNode _purposeNode;

        public AdditionalBorrowingPurpose(XmlNode purposeNode)
        {
            _purposeNode = purposeNode;
        }

        public int Amount
        {
            get
            {
                var amount = 0;
                var data = _purposeNode.SelectSingleNode("field[@name='txtAdditionalPortionAmount']/@value");
                var amountValue = data != null ? data.Value : null;
                if (data != null && data.IsInScope() && !string.IsNullOrEmpty(amountValue))
                {
                    int.TryParse(amountValue, out amount);
                }
                return amount;
            }
        }

        public string Purpose
        {
            // The value is returned whether or not the field is in scope, unlike Amount.
            get { return _purposeNode.SelectSingleNode("field[@name='cmbPurposeOfBorrowing']/@value").Value; }
        }

        public AdditionalBorrowingPurposeScope Scope
        {
            get { return new AdditionalBorrowingPurposeScope(_purposeNode); }
        }
    }
}
