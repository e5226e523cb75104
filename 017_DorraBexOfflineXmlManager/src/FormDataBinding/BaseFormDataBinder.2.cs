using System;
using System.Linq;
using DorraBex.Offline.FormDataModel;
using System.Xml;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    /// <summary>
    /// Holds config, form type and illustration set by Initialise; BindFormData must not be called
    /// before it.
    /// </summary>
    public abstract class BaseFormDataBinder : IFormDataBinder
    {
        protected XmlNode configNode;
        protected Type formType;
        protected IFormIllustration fi;
        #region IFormDataBinder Members

        public void Initialise(Type formType, IFormIllustration fi, XmlNode configNode)
        {
            this.configNode = configNode;
            this.formType = formType;
            this.fi = fi;
        }

        public abstract void BindFormData(FieldContext context, IFormControlProvider controlProvider, IFormDataProvider dataProvider);

        #endregion

        protected string GetDataValue(FieldContext context, IFormDataProvider dataProvider)
        {
            // given a config node and a context we should be able to return the data we need

            string value = string.Empty;

            XmlDocument document = dataProvider.GetFormData();
            // The data XPath comes from the config document, so field names are resolved against
            // the full config.
            XmlNode node = document.SelectSingleNode(XPathBuilder.Instance.GetDataXPath(context, this.configNode.OwnerDocument));

            try
            {
                // A missing node makes node null; the exception is swallowed and the field gets an
                // empty string.
                value = node.InnerText;
            }
            catch (Exception)
            {
                //data not supplied
            }

            return value;
        }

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
                    "//" + this.configNode.Attributes["data_ref_path"].Value.Trim().Substring(0,
                           this.configNode.Attributes["data_ref_path"].Value.Length - manager.XPath.Trim().Length) +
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
