/*
 * Reads and sets the scope flag of the purpose and portion-amount fields inside one Purpose node
 * through the IsInScope and SetNodeScope extensions. Each accessor looks the field up by name on
 * every call, and toggling Amount here decides whether AdditionalBorrowingPurpose.Amount returns
 * the parsed value or 0.
 */
using System.Xml;
using DorraBex.Utilities.XmlUtils;
using DorraBex.Shared.Utilities;


namespace DorraBex.Offline.Forms.Shared.Model
{
    public class AdditionalBorrowingPurposeScope
    {
        private readonly XmlNode _purposeNode;

        public AdditionalBorrowingPurposeScope(XmlNode purposeNode)
        {
            _purposeNode = purposeNode;
        }

        public bool Purpose
        {
            get
            {
                return _purposeNode.SelectSingleNode("field[@name='cmbPurposeOfBorrowing']").IsInScope();
            }

            set
            {
                _purposeNode.SelectSingleNode("field[@name='cmbPurposeOfBorrowing']").SetNodeScope(value);
            }
        }

        public bool Amount
        {
            get
            {
                return _purposeNode.SelectSingleNode("field[@name='txtAdditionalPortionAmount']").IsInScope();
            }

            set
            {
                _purposeNode.SelectSingleNode("field[@name='txtAdditionalPortionAmount']").SetNodeScope(value);
            }
        }
    }
}
