using System;
using System.Xml;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    /// <summary>
    /// Reading of the data source document named by a field's data_ref_path.
    /// </summary>
    public abstract partial class BaseFormDataBinder
    {
        /// <summary>
        /// Gets the XML document that was passed with the xmlNode
        /// </summary>
        /// <param name ="xmlNode">The node associated with the relevent document</param>
        /// <returns>XmlDocument the document the node was from</returns>
        protected XmlDocument GetXmlDocument(XmlNode xmlNode)
        {
            XmlDocument propertyDataXml;

            // Determine where we're reading the data from 
            string dataRefPath = Xml.GetXmlAttribute(xmlNode, "data_ref_path", null);
            // The config node must have a case attribute or this throws, even when data_ref_path
            // is absent.
            string useCase = this.configNode.Attributes["case"].Value;

            string xpathSplitter = "";

            //if searching within the context of a supplied 2001 compatibility datapath find required data source
            if (!String.IsNullOrEmpty(dataRefPath))
            {
                // determine which data source to select based on the case
                xmlManagerDictionary dict = xmlManagerDictionary.getXmlManagerDictionary();
                xmlDataManager manager = dict.getXmlManager(useCase);
                // Drops the manager's XPath length from the end of data_ref_path and appends the
                // manager's trimmed XPath, e.g. "a/b/c" with XPath "c" gives "//a/b/c".
                string xPathToDocPath =
                    "//" + dataRefPath.Trim().Substring(0,
                           dataRefPath.Length - manager.XPath.Trim().Length) +
                    xpathSplitter + manager.XPath.Trim();

                XmlNode refNode = xmlNode.SelectSingleNode(xPathToDocPath);
                propertyDataXml = refNode.OwnerDocument;
            }
            else
            {
                propertyDataXml = xmlNode.OwnerDocument;
            }

            return propertyDataXml;
        }
    }
}
