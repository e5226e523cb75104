/*
 * A startup task that upgrades the live and archive search indexes in place. In each index it adds
 * formType and illustrationType elements to document entries that lack them. It also rewrites
 * selected decision-certificate PDF paths so they point into that index's own certificate folder.
 * When the form type gives no illustration type, it loads the stored form data to work one out.
 */
using System;
using System.IO;
using com.ixveLor.Tasks;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using DorraBex.Offline.Storage.FormIllustration;
using System.Xml;

namespace DorraBex.Offline.Application
{
    public class UpgradeStorageTask : TaskBase
    {
        /// <summary>
        /// Used only to look up form data in live or archive storage when the form type alone gives
        /// no illustration type.
        /// </summary>
        private readonly StorageManager _storageManager;

        public UpgradeStorageTask()
        {
            _storageManager = new StorageManager();
        }

        public override string Description
        {
            get { return "Upgrade Storage"; }
        }

        /// <summary>
        /// Each index is checked out for writing and held until its using block ends. The live
        /// index and the archive get the same two steps, but different certificate folders.
        /// </summary>
        protected override void PerformExecute()
        {
            using (XmlWriteLock xmlWriteLock = SearchIndex.Instance.CheckOut(true))
            {
                CreateFormTypeAndFormIllustrationInSearchIndexEntries(xmlWriteLock.Data);
                MoveDecisionCertificateFilePaths(xmlWriteLock.Data, StorageLocator.DecisionCertificates);
            }

            using (XmlWriteLock xmlWriteLock = ArchiveSearchIndex.Instance.CheckOut(true))
            {
                CreateFormTypeAndFormIllustrationInSearchIndexEntries(xmlWriteLock.Data);
                MoveDecisionCertificateFilePaths(xmlWriteLock.Data, StorageLocator.DecisionCertificatesArchived);
            }
        }

        internal void CreateFormTypeAndFormIllustrationInSearchIndexEntries(XmlDocument indexXml)
        {
            // Only direct document children of the index root are visited.
            XmlNodeList raldaroFormTypes = indexXml.SelectNodes("/index/document");
            foreach (XmlNode indexEntry in raldaroFormTypes)
            {
                // An entry is skipped only when it has both elements. If it has just one, both are
                // added again.
                if (FormTypeAndFormIllustrationAlreadyExistsInIndex(indexEntry))
                    continue;

                // Each entry is expected to have a type element, since its text and parent are
                // used without a null check.
                XmlNode raldaroFormTypeElement = indexEntry.SelectSingleNode("type");
                raldaroFormType raldaroFormType = FormTypeUtils.GetRaldaroFormTypeFromString(raldaroFormTypeElement.InnerText);
                IFormIllustration formIllustration = FormTypeUtils.GetFormIllustration(raldaroFormType);

                IllustrationType illustrationType = IllustrationType.Unknown;
                // Forms with no FormType keep illustrationType Unknown and so never need their form
                // data loaded.
                if (formIllustration.FormType != FormType.Unknown)
                {
                    illustrationType = GetIllustrationTypeFromFormIllustrationOrFormData(indexEntry, raldaroFormTypeElement, formIllustration);
                }

                CreateOrRetrieveXmlElement(indexXml, raldaroFormTypeElement, "illustrationType", illustrationType.ToString());
                CreateOrRetrieveXmlElement(indexXml, raldaroFormTypeElement, "formType", formIllustration.FormType.ToString());
            }
        }

        /// <summary>
        /// Despite its name, it never looks for an existing element. It always creates a new,
        /// namespace-free element and inserts it as the next sibling of the given node.
        /// </summary>
        private static void CreateOrRetrieveXmlElement(XmlDocument targetDocument, XmlNode insertAfterThisElement, string elementName, string innerText)
        {
            XmlNode illustrationTypeElement = targetDocument.CreateNode(XmlNodeType.Element, elementName, string.Empty);
            insertAfterThisElement.ParentNode.InsertAfter(illustrationTypeElement, insertAfterThisElement);
            illustrationTypeElement.InnerText = innerText;
        }

        /// <summary>
        /// Only checks direct children of the entry, not deeper descendants.
        /// </summary>
        private bool FormTypeAndFormIllustrationAlreadyExistsInIndex(XmlNode indexEntry)
        {
            return indexEntry.SelectSingleNode("formType") != null && indexEntry.SelectSingleNode("illustrationType") != null;
        }

        /// <summary>
        /// A known illustration type from the form type wins. Only Unknown leads to loading the
        /// form data and reading the first data element that has an mgr_name attribute.
        /// </summary>
        private IllustrationType GetIllustrationTypeFromFormIllustrationOrFormData(XmlNode indexEntry, XmlNode raldaroFormTypeElement, IFormIllustration formIllustration)
        {
            IllustrationType illustrationType = formIllustration.IllustrationType;
            if (illustrationType == IllustrationType.Unknown)
            {
                XmlDocument formData = FetchFormDataIfItExists(raldaroFormTypeElement, indexEntry);
                if (formData != null)
                {
                    illustrationType = FormIllustrationUtils.GetIllustrationTypeFromFormData(formData.SelectSingleNode("//data[@mgr_name]"));
                }
            }
            return illustrationType;
        }

        /// <summary>
        /// Without a formID, an empty document is returned, not null. The caller's null check then
        /// passes and its XPath query finds nothing. Null comes only from storage not holding the
        /// form.
        /// </summary>
        private XmlDocument FetchFormDataIfItExists(XmlNode raldaroFormTypeElement, XmlNode indexEntry)
        {
            XmlNode formIdElement = indexEntry.SelectSingleNode("formID");

            XmlDocument formData = new XmlDocument();
            if (formIdElement != null)
            {
                formData = GetFormDataFromStorage(raldaroFormTypeElement.InnerText, formIdElement.InnerText);
            }
            return formData;
        }

        /// <summary>
        /// This is marked as internal virtual so we can override the method in 
        /// the unit tests. In an ideal world, we would be able to pass the storage
        /// manager in via the constructor.
        /// </summary>
        internal virtual XmlDocument GetFormDataFromStorage(string formName, string formId)
        {
            // The key is the form name followed directly by the id. For example, a name of "Form"
            // and an id of "42" gives "Form42". Live storage is checked before the archive.
            string key = formName + formId;
            if (_storageManager.Contains(key))
            {
                return _storageManager.GetData(key) as XmlDocument;
            }
            if (_storageManager.ArchiveContains(key))
            {
                return _storageManager.GetDataFromArchive(key) as XmlDocument;
            }
            return null;
        }

        /// <summary>
        /// Keeps each certificate's file name but replaces its folder with the target folder. This
        /// happens only for paths that contain the literal text tested below, and other paths are
        /// left as they are.
        /// </summary>
        internal void MoveDecisionCertificateFilePaths(XmlDocument indexXml, string targetPdfLocation)
        {
            XmlNodeList decisionCertElements = indexXml.SelectNodes("//decisionCertificatePDF");
            // An index with no certificate elements is left untouched.
            if (decisionCertElements == null || decisionCertElements.Count == 0)
                return;

            foreach (XmlNode decisionCertElem in decisionCertElements)
            {
                string path = decisionCertElem.InnerText;
                string filename = Path.GetFileName(path);
                if (filename == null)
                    continue;
                if (path.Contains("Example Lender"))
                {
                    // For example, a path ending in "cert.pdf" becomes
                    // Path.Combine(targetPdfLocation, "cert.pdf").
                    decisionCertElem.InnerText = Path.Combine(targetPdfLocation, filename);
                }
            }
        }
    }
}
