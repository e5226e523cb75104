/*
 * Flattens an XML node for namespace-free reading. Its outer XML is edited as text to drop
 * soapenc, xmlns and xsi attributes and element prefixes, then reparsed into a new XmlDocument,
 * which is returned in place of the node.
 */
using System.Text.RegularExpressions;
using System.Xml;

namespace DorraBex.RemoteServices
{
    internal static class StripNamespaceExtension
    {
        #region Private Fields

        private static readonly Regex NamespaceReference = new Regex(@" soapenc[:=].*?"".*?""");

        private static readonly Regex XmlnsReference = new Regex(@" xmlns[:=].*?"".*?""");
        private static readonly Regex XsiReference = new Regex(@" xsi[:=].*?"".*?""");
        /// <summary>
        /// Removes a prefix only right after "&lt;", "&lt;/" or "&lt;?": once XmlnsReference drops
        /// the attribute, &lt;soap:Body xmlns:soap="x"&gt; becomes &lt;Body&gt;.
        /// </summary>
        private static readonly Regex PrefixStripper =
            new Regex(@"(?<=<[/?]?)[\w\d]+[:]");

        #endregion

        #region Public Methods

        internal static XmlNode StripNamespaces(this XmlNode node)
        {
            var nodeXml = node.OuterXml;
            nodeXml = NamespaceReference.Replace(nodeXml, string.Empty);
            nodeXml = XmlnsReference.Replace(nodeXml, string.Empty);
            nodeXml = XsiReference.Replace(nodeXml, string.Empty);
            nodeXml = PrefixStripper.Replace(nodeXml, string.Empty);

            var newDoc = new XmlDocument();
            newDoc.LoadXml(nodeXml);

            return newDoc;
        }

        #endregion
    }
}
