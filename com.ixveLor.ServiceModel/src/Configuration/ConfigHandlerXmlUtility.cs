/*
 * Reads attributes off a configuration XML node by removing each one as it is read. Any attribute
 * still on the node afterwards was asked for by no caller, so CheckForUnknownAttributes can reject
 * it. The intended order is all GetAndRemove calls first, then the check.
 */
using com.ixveLor.ServiceModel.Configuration;
using System.Configuration;
using System.Xml;

namespace com.ixveLor.ServiceModel.Configuration
{
    internal class ConfigHandlerXmlUtility
    {
        public static void CheckForUnknownAttributes(XmlNode node)
        {
            // Only the first leftover attribute is named in the error.
            if (node.Attributes.Count > 0)
            {
                XmlAttribute itemOf = node.Attributes[0];
                throw new ConfigurationErrorsException(string.Format("Unknown attribute \"{0:s}\".", itemOf.LocalName), node);
            }
        }

        public static string GetAndRemoveStringAttribute(XmlNode node, string attributeName, bool required)
        {
            XmlAttribute andRemoveAttribute = GetAndRemoveAttribute(node, attributeName, required);
            if (andRemoveAttribute != null)
            {
                return andRemoveAttribute.Value;
            }
            return null;
        }

        public static XmlAttribute GetAndRemoveAttribute(XmlNode node, string attributeName, bool required)
        {
            XmlAttribute itemOf = node.Attributes.Remove(node.Attributes[attributeName]);
            if (itemOf == null && required)
            {
                throw new ConfigurationErrorsException(string.Format("Missing required \"{0:s}\" attribute.", attributeName), node);
            }
            return itemOf;
        }
    }
}
