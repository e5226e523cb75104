namespace DorraBex.Utilities.XmlUtils
{
    using System.Xml;

    public static class Xml
    {
        /// <summary>
        /// Returns the value of the named attribute of the node, or defaultValue when the node or
        /// the attribute is missing.
        /// </summary>
        public static string GetXmlAttribute(XmlNode node, string attributeName, string defaultValue)
        {
            XmlAttribute attribute = node == null || node.Attributes == null ? null : node.Attributes[attributeName];
            return attribute == null ? defaultValue : attribute.Value;
        }
    }
}
