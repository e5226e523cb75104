namespace DorraBex.Utilities.XmlUtils
{
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Typed reads of form data nodes and their in_scope flag.
    /// </summary>
    public static class XmlNodeExtensions
    {
        /// <summary>
        /// The text of the node the XPath selects, or null when nothing is selected.
        /// </summary>
        public static string SelectSingleNodeAsString(this XmlNode node, string xPath)
        {
            XmlNode selected = node.SelectSingleNode(xPath);
            return selected == null ? null : selected.Value ?? selected.InnerText;
        }

        /// <summary>
        /// Null when nothing is selected or the text is not an integer.
        /// </summary>
        public static int? SelectSingleNodeAsInt(this XmlNode node, string xPath)
        {
            int value;
            return int.TryParse(node.SelectSingleNodeAsString(xPath), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (int?)null;
        }

        public static int SelectSingleNodeAsInt(this XmlNode node, string xPath, int defaultValue)
        {
            return node.SelectSingleNodeAsInt(xPath) ?? defaultValue;
        }

        public static byte SelectSingleNodeAsByte(this XmlNode node, string xPath, byte defaultValue)
        {
            byte value;
            return byte.TryParse(node.SelectSingleNodeAsString(xPath), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// 0 when nothing is selected or the text is not a number.
        /// </summary>
        public static double SelectSingleNodeAsDouble(this XmlNode node, string xPath)
        {
            return node.SelectSingleNodeAsDouble(xPath, 0);
        }

        public static double SelectSingleNodeAsDouble(this XmlNode node, string xPath, double defaultValue)
        {
            double value;
            return double.TryParse(node.SelectSingleNodeAsString(xPath), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// A node is in scope unless it (an attribute: its element) or one of its ancestors has
        /// in_scope="0".
        /// </summary>
        public static bool IsInScope(this XmlNode node)
        {
            XmlNode current = node is XmlAttribute ? ((XmlAttribute)node).OwnerElement : node;
            for (; current != null && current.NodeType == XmlNodeType.Element; current = current.ParentNode)
            {
                XmlAttribute inScope = current.Attributes["in_scope"];
                if (inScope != null && inScope.Value == "0")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the node's own in_scope flag, adding the attribute when it is missing.
        /// </summary>
        public static void SetNodeScope(this XmlNode node, bool inScope)
        {
            DorraBex.Shared.Utilities.XmlUtils.SetNodeScope(node, inScope);
        }

        /// <summary>
        /// Sets the text of the node the XPath selects; throws when nothing is selected.
        /// </summary>
        public static void SetInnerText(this XmlNode node, string xPath, string innerText)
        {
            DorraBex.Shared.Utilities.XmlUtils.SetInnerText(node, xPath, innerText);
        }

        public static void SetDouble(this XmlNode node, string xPath, double value)
        {
            DorraBex.Shared.Utilities.XmlUtils.SetDouble(node, xPath, value);
        }

        /// <summary>
        /// The text of the node the XPath selects, or an empty string when nothing is selected.
        /// </summary>
        public static string GetInnerText(this XmlNode node, string xPath)
        {
            return DorraBex.Shared.Utilities.XmlUtils.GetInnerText(node, xPath);
        }

        /// <summary>
        /// 0 when nothing is selected or the text is not an integer; the in_scope flag is not
        /// looked at.
        /// </summary>
        public static int ObsoleteSelectSingleNodeAsIntNoScope(this XmlNode node, string xPath)
        {
            return node.SelectSingleNodeAsInt(xPath, 0);
        }

        /// <summary>
        /// 0 when nothing is selected or the text is not a number.
        /// </summary>
        public static decimal SelectSingleNodeAsDecimal(this XmlNode node, string xPath)
        {
            return node.SelectSingleNodeAsDecimal(xPath, 0);
        }

        public static decimal SelectSingleNodeAsDecimal(this XmlNode node, string xPath, decimal defaultValue)
        {
            decimal value;
            return decimal.TryParse(node.SelectSingleNodeAsString(xPath), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// The value of the node's attribute, or an empty string when the node or the attribute
        /// is missing.
        /// </summary>
        public static string GetAttribute(this XmlNode node, string attributeName)
        {
            XmlAttribute attribute = node == null || node.Attributes == null ? null : node.Attributes[attributeName];
            return attribute == null ? string.Empty : attribute.Value;
        }

        /// <summary>
        /// The attribute of the node the XPath selects, or an empty string when nothing is
        /// selected.
        /// </summary>
        public static string GetAttribute(this XmlNode node, string attributeName, string xPath)
        {
            return node == null ? string.Empty : node.SelectSingleNode(xPath).GetAttribute(attributeName);
        }

        /// <summary>
        /// The path the data model's legacy mappings know a form data node by, relative to the
        /// data element: e.g. "./applicant_list/applicant[2]/field[@name='tbName']" for a field
        /// element, with "/@value" added when the field keeps its value in that attribute. Only
        /// items of a "..._list" element carry a position.
        /// </summary>
        public static string GetModelXPath(this XmlNode node)
        {
            XmlNode element = node is XmlAttribute ? ((XmlAttribute)node).OwnerElement : node;
            string path = node is XmlAttribute ? "/@" + node.Name
                : (element.Attributes != null && element.Attributes["value"] != null ? "/@value" : string.Empty);

            for (; element.ParentNode != null && element.ParentNode.NodeType == XmlNodeType.Element; element = element.ParentNode)
            {
                string step = element.Name;
                if (step == "field")
                {
                    step = string.Format("field[@name='{0}']", element.GetAttribute("name"));
                }
                else if (element.ParentNode.Name.EndsWith("_list", System.StringComparison.OrdinalIgnoreCase))
                {
                    int position = 1;
                    for (XmlNode sibling = element.PreviousSibling; sibling != null; sibling = sibling.PreviousSibling)
                    {
                        if (sibling.Name == element.Name)
                        {
                            position++;
                        }
                    }
                    step = string.Format("{0}[{1}]", step, position);
                }

                path = "/" + step + path;
            }

            return "." + path;
        }
    }
}
