using System.Xml;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// Represents a list item wrapping an XML node
    /// </summary>
    public class XmlListItem : ListItem
    {
        /// <summary>
        /// The XmlNode instance representing this list item
        /// </summary>
        protected XmlNode m_node;

        /// <summary>
        /// Starts with empty text and no node, so Value is null until assigned.
        /// </summary>
        public XmlListItem()
        {
            m_text = string.Empty;
            m_node = null;
        }

        /// <summary>
        /// Text only; Value stays null, so callers must check it before reading the node.
        /// </summary>
        public XmlListItem(string text)
        {
            m_text = text;
            m_node = null;
        }

        public XmlListItem(string text, XmlNode nodeValue)
        {
            m_text = text;
            m_node = nodeValue;
        }

        /// <summary>
        /// The wrapped node; setting it leaves the displayed text unchanged.
        /// </summary>
        public XmlNode Value
        {
            get
            {
                return m_node;
            }
            set
            {
                m_node = value;
            }
        }
    }
}
