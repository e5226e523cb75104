using System.Collections.Generic;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Finds the key data of an application that changed since the form it was made from (its
    /// source form, e.g. the DIP a full application came from): the fields the two forms share,
    /// at the top level and for each applicant, whose values differ. They are listed, comma
    /// separated, in a keyDataChanges field of the data sent, so the lender can see what changed
    /// since its decision.
    /// </summary>
    public class KeyDataChange
    {
        public const string KeyDataChangesField = "keyDataChanges";

        private readonly IStorageManager _storageManager;
        private readonly XmlNode _referenceData;

        public KeyDataChange(IStorageManager storageManager, XmlNode referenceData)
        {
            _storageManager = storageManager;
            _referenceData = referenceData;
        }

        /// <summary>
        /// Writes the changes into the data element of dataToSend; a form without a source form,
        /// or whose source is no longer stored, gets no list. Returns the changed field names.
        /// </summary>
        public IList<string> GetKeyDataChanges(string formId, string formType, XmlDocument dataToSend)
        {
            List<string> changes = new List<string>();
            XmlElement data = dataToSend.SelectSingleNode(".//data") as XmlElement;
            if (data == null)
            {
                return changes;
            }

            string sourceKey = XmlUtils.GetAttribute(data, "value", "formids/sourceformid");
            XmlDocument source = string.IsNullOrEmpty(sourceKey) ? null : _storageManager.GetDataWithoutConfig(sourceKey) as XmlDocument;
            if (source == null || source.DocumentElement == null)
            {
                return changes;
            }

            CompareFields(source.DocumentElement, data, string.Empty, changes);
            XmlNodeList sourceApplicants = source.DocumentElement.SelectNodes("applicant_list/applicant");
            XmlNodeList applicants = data.SelectNodes("applicant_list/applicant");
            for (int i = 0; i < applicants.Count && i < sourceApplicants.Count; i++)
            {
                CompareFields(sourceApplicants[i], applicants[i], string.Format("Applicant {0} ", i + 1), changes);
            }

            if (changes.Count > 0)
            {
                XmlElement field = data.SelectSingleNode(string.Format("field[@name='{0}']", KeyDataChangesField)) as XmlElement;
                if (field == null)
                {
                    field = dataToSend.CreateElement("field");
                    field.SetAttribute("name", KeyDataChangesField);
                    data.AppendChild(field);
                }
                field.InnerText = string.Join(",", changes.ToArray());
            }
            return changes;
        }

        private static void CompareFields(XmlNode source, XmlNode target, string prefix, List<string> changes)
        {
            foreach (XmlElement field in target.SelectNodes("field[@name]"))
            {
                string name = field.GetAttribute("name");
                XmlElement sourceField = source.SelectSingleNode(string.Format("field[@name='{0}']", name)) as XmlElement;
                if (sourceField == null || name == KeyDataChangesField)
                {
                    continue;
                }
                if (sourceField.GetAttribute("value") != field.GetAttribute("value") || sourceField.InnerText != field.InnerText)
                {
                    changes.Add(prefix + name);
                }
            }
        }
    }
}
