/*
 * Loads an XML request template embedded as a manifest resource in the executing assembly. It then
 * sets the template root's uid attribute to the current user name.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using DorraBex.Security;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    internal class XmlTemplate : IXmlTemplate
    {
        private const string XPathToUserName = "/payload/@uid";

        private XmlDocument _document;

        public XmlTemplate(string templateName)
        {
            Document = new XmlDocument();

            // For example, an assembly named A and the template CasetrackRouteTemplate.xml give
            // the resource name A.Resources.CasetrackRouteTemplate.xml.
            string fileName = string.Format("{0}.Resources.{1}", Assembly.GetExecutingAssembly().GetName().Name, templateName);

            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName))
            {
                // If no resource has that name, Document stays an empty XmlDocument with no root.
                if (stream != null)
                {
                    Document.Load(stream);
                    AddUserNameToRequest(Document);
                }
            }                     
        }

        private static void AddUserNameToRequest(XmlNode template)
        {
            XmlAttribute userName = template.SelectSingleNode(XPathToUserName) as XmlAttribute;
            // A template without a root uid attribute is left unchanged.
            if (userName != null)
            {
                userName.Value = UserContext.CurrentUsername;
            }
        }

        public XmlDocument Document
        {
            get { return _document; }
            private set { _document = value; }
        }
    }
}
