/*
 * Builds the display text for a form field whose stored value is an ID into reference data. The
 * field's configuration is loaded through StorageManager, and its collaborators element names a
 * reference data list through its ref_data attribute. If the collaborator has a filter, FilterList
 * narrows that list using values from the form data. The stored ID is then matched against each
 * entry's nr_id, and the result reads "ID: text".
 */
using System;
using System.Text;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.DisplayDataProviders
{
    class CollaboratedProvider : IDisplayDataProvider
    {
        public string GetDisplayData(IFormIllustration formType
            , string fieldName
            , XmlNode formData)
        {
            // Arguments are checked in the order formData, fieldName, formType, and an empty
            // fieldName is rejected just like a null one.
            if(formData == null)
            {
                throw new ArgumentNullException("formData", string.Empty);
            }

            if(string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName", string.Empty);
            }

            if(formType == null)
            {
                throw new ArgumentNullException("formType", string.Empty);
            }

            StorageManager im = new StorageManager();
            XmlDocument config = im.GetFormConfigData(formType.FormType, formType.IllustrationType);

            // The // step lets the field be matched at any depth below /form/config.
            XmlNode fieldNode = config.SelectSingleNode(string.Format("/form/config//field[@name='{0}']", fieldName));

            if(fieldNode == null)
            {
                throw new Exception(string.Format("Failed to obtain the configuration node for field: {0}", fieldName));
            }

            XmlNodeList collaboratorsNode = fieldNode.SelectNodes("child::collaborators");

            if(collaboratorsNode == null || collaboratorsNode.Count == 0)
            {
                throw new Exception(string.Format("No collaborators found for /form/config//field[@name='{0}']", fieldName));
            }

            // Only the first collaborators element and its first collaborator child are used.
            XmlNode collaborator = collaboratorsNode[0].SelectSingleNode("collaborator");

            if(collaborator == null)
            {
                throw new Exception(string.Format("Failed to obtain collaborator for field: {0}", fieldName));
            }

            // ref_data is read from the collaborators element, while filter and selector_path are
            // read from the collaborator child.
            string refDataName = collaboratorsNode[0].Attributes["ref_data"] == null ? string.Empty : collaboratorsNode[0].Attributes["ref_data"].Value;

            if(string.IsNullOrEmpty(refDataName))
            {
                throw new Exception(string.Format("Defined collaborator for field {0} does not have a RefData reference", fieldName));
            }

            XmlNode refDataNode = ReferenceDataManager.ReferenceData.SelectSingleNode(string.Format("/referencedata/{0}", refDataName));

            // With no filter attribute, the whole reference list is searched.
            if(collaborator.Attributes["filter"] != null)
            {
                refDataNode = FilterList(refDataNode, collaborator, formData);
            }

            // data_path is resolved from the /data root here, whereas FilterList searches at any
            // depth with /data//.
            string formDataPath = string.Format("/data/{0}", fieldNode.Attributes["data_path"].Value);
            string rDataID = formData.SelectSingleNode(formDataPath).Value;

            string selectorPath = collaborator.Attributes["selector_path"] == null ? string.Empty : collaborator.Attributes["selector_path"].Value;

            if(string.IsNullOrEmpty(selectorPath))
            {
                throw new Exception(string.Format("Failed to determine selector path for field {0}", fieldName));
            }

            // For example, selector_path "item" and a stored ID of 12 give the query
            // "item[@nr_id=12]/text()".
            XmlNode altText = refDataNode.SelectSingleNode(string.Format("{0}[@nr_id={1}]/text()", selectorPath, rDataID));

            // If no entry matches, the result is still the ID followed by ": " and empty text.
            return string.Format("{0}: {1}", rDataID, altText == null ? string.Empty : altText.Value);
        }

        /// <summary>
        /// Fills the collaborator's filter template from form inputs, runs it against the list, and
        /// returns a new root holding deep copies of the matching nodes.
        /// </summary>
        private XmlNode FilterList(XmlNode list
            , XmlNode collaborator
            , XmlNode formData)
        {
            // The filter holds $name placeholders, one for each inputs/field entry.
            StringBuilder filter = new StringBuilder(collaborator.Attributes["filter"].Value);

            XmlNodeList evaluators = collaborator.SelectNodes("child::inputs/field");

            foreach(XmlNode eval in evaluators)
            {
                string name = eval.Attributes["name"].Value;

                string formDataPath = string.Format("/data//{0}", eval.Attributes["data_path"].Value);

                string defaultValue = string.Empty;

                if(eval.Attributes["default"] != null)
                {
                    defaultValue = eval.Attributes["default"].Value;
                }

                XmlNode formData_node = formData.SelectSingleNode(formDataPath);

                // A missing form node or an empty value falls back to the input's default
                // attribute, or to an empty string if there is none.
                var value = formData_node == null || xmlData.IsNullOrEmpty(formData_node.Value) ? 
                                defaultValue : formData_node.Value;

                // StringBuilder.Replace swaps every occurrence of the placeholder, not just the
                // first.
                filter.Replace(string.Format("${0}", name), value);
            }

            XmlDocument doc = new XmlDocument();

            // The new root takes the list's element name, and matches are imported into it, so the
            // caller's selector_path query runs the same way against the filtered copy.
            doc.AppendChild(doc.CreateElement(list.Name));

            foreach(XmlNode node in list.SelectNodes(filter.ToString()))
            {
                doc.DocumentElement.AppendChild(doc.ImportNode(node, true));
            }

            return doc.DocumentElement;
        }
    }
}
