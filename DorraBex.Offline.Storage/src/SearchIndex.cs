/*
 * Keeps the search index: an XML document whose root is index and whose document entries carry
 * type, caseID, formID, status, OnlineOffers and, for BTL forms, nested properties. The document
 * is loaded from StorageManager, or created empty and stored when absent, and the base class wraps
 * it. Every query goes through a Read lock, and every update through a CheckOut write lock
 * supplied by the locking strategy. Queries match case ids both with and without hyphens, or
 * zero-padded to eight digits. Saving an offer finds the FAF or BTL property entry, writes the
 * offer fields, resets status on that entry and on its parent document, and then raises
 * SearchIndexChange.
 */
using System;
using System.Xml;

using System.Collections.Generic;

using DorraBex.Offline.UserData;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Security;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Summary description for SearchIndex.
    /// </summary>
    public class SearchIndex : SearchIndexXmlDataSource, ISearchIndex
    {
        /// <summary>
        /// Handed to the base class through the LockingStrategy override.
        /// </summary>
        private readonly RALDAROXmlReadWriteLockingStrategy _lockingStrategy;

        /// <summary>
        /// Hides the base member of the same name. NotifyIndexHasChanged therefore raises only
        /// handlers that were attached through a SearchIndex-typed reference.
        /// </summary>
        public new event EventHandler SearchIndexChange;

        /// <summary>
        /// The base constructor fetches or creates the stored document before the singleton guard
        /// runs. If an instance is already resolvable through ServiceLocator, a second construction
        /// throws.
        /// </summary>
        public SearchIndex()
            : base(FetchOrCreateSearchIndexFromStorage())
        {
            if (Instance != null)
            {
                throw new InvalidOperationException(GetType().Name + " should only be created and registered once with the " + typeof(ServiceLocator).Name + " which should be used for all access.");
            }
            _lockingStrategy = new RALDAROXmlReadWriteLockingStrategy();
        }

        private static XmlDocument FetchOrCreateSearchIndexFromStorage()
        {
            if (StorageManager.NewInstance.Contains(StorageManager.SEARCH_INDEX_KEY))
            {
                return StorageManager.NewInstance.GetData(StorageManager.SEARCH_INDEX_KEY) as XmlDocument;
            }
            else
            {
                XmlDocument _doc = new XmlDocument();
                _doc.CreateDocumentFragment();
                _doc.AppendChild(_doc.CreateElement("index"));
                // Stored immediately, so a later fetch finds this empty index instead of creating
                // another one.
                StorageManager.NewInstance.Add(StorageManager.SEARCH_INDEX_KEY, _doc);
                return _doc;
            }
        }

        public new static SearchIndex Instance
        {
            // The as cast yields null when the resolved ISearchIndex is not a SearchIndex.
            get { return ServiceLocator.Instance.Resolve<ISearchIndex>() as SearchIndex; }
        }

        protected override ILockingStrategy<XmlDocument> LockingStrategy
        {
            get
            {
                return _lockingStrategy;
            }
        }

        /// <summary>
        /// True only for an entry of type KFI whose caseID equals the reference as given or with
        /// its hyphens removed, so "1234-5678" also matches caseID "12345678". A null or empty
        /// reference returns false without taking a lock.
        /// </summary>
        public bool IsValidKfiRefNum(string kfiRefNum)
        {
            bool found = false;
            if (!string.IsNullOrEmpty(kfiRefNum))
            {
                string _xpath = string.Format("/index/document[(caseID='{0}' or caseID='{1}') and (type='KFI')]",
                                         kfiRefNum,
                                         kfiRefNum.Replace("-", string.Empty));
                using (XmlReadLock read = Read())
                {
                    XmlNode _node = read.Data.SelectSingleNode(_xpath);
                    if (_node != null)
                    {
                        found = true;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Residential matches entries that have no isBuyToLetKFI child at all. BuyToLet requires
        /// isBuyToLetKFI to be 'true', and any other type ignores the flag. Returns the formID of
        /// the first match or an empty string. A null refNum throws when its Length is read.
        /// </summary>
        public string GetKfiIdFromRefNum(string refNum, IllustrationType type)
        {
            if (refNum.Length == 0)
            {
                return string.Empty;
            }

            string xpath;
            if (type == IllustrationType.Residential)
            {
                xpath = string.Format("/index/document[(caseID='{0}' or caseID='{1}') and ( not(isBuyToLetKFI) )]", refNum, refNum.Replace("-", ""));
            }
            else if (type == IllustrationType.BuyToLet)
            {
                xpath = string.Format("/index/document[(caseID='{0}' or caseID='{1}') and isBuyToLetKFI='true']", refNum, refNum.Replace("-", ""));
            }
            else
            {
                xpath = string.Format("/index/document[(caseID='{0}' or caseID='{1}')]", refNum, refNum.Replace("-", ""));
            }

            using (XmlReadLock read = Read())
            {
                XmlNode _node = read.Data.SelectSingleNode(xpath);
                if (_node != null)
                {
                    return XmlUtils.GetInnerText(_node, "formID");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The document's own caseID must parse as an int for the entry to count. For BTL form
        /// types, however, the numbers collected are the parsed caseIDs of its properties rather
        /// than the document's. Parsing drops padding, so "00001234" is added as 1234. Entries or
        /// properties with non-numeric caseIDs are skipped.
        /// </summary>
        public List<int> GetAppNumbersFromFormType(string formType)
        {
            List<int> appNumbers = new List<int>();
            using (XmlReadLock searchIndex = Read())
            {
                foreach (XmlNode form in searchIndex.Data.SelectNodes(string.Format("/index/document[type='{0}']", formType)))
                {
                    XmlNode caseID = form.SelectSingleNode("caseID");
                    int tempID;
                    if (caseID != null && int.TryParse(caseID.InnerText, out tempID))
                    {
                        if (FormTypeUtils.IsBTL(formType))
                        {
                            foreach (XmlNode property in form.SelectNodes("properties/property"))
                            { 
                                XmlNode propertyCaseID = property.SelectSingleNode("caseID");
                                int propertyTempID;
                                if (propertyCaseID != null && int.TryParse(propertyCaseID.InnerText, out propertyTempID))
                                {
                                    appNumbers.Add(propertyTempID);
                                }
                            }
                        }
                        else
                        {
                            appNumbers.Add(tempID);
                        }
                    }
                }
            }
            return appNumbers;
        }

        public void NotifyIndexHasChanged(object sender, System.EventArgs e)
        {
            // The delegate is copied to a local so that a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            EventHandler handler = SearchIndexChange;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Obsolete("Use GetAssociatedOnlineOffers(raldaroFormType formType, int applicationNumber, bool includeDownloadedOffers)")]
        public IList<OnlineOffer> GetAssociatedOnlineOffers(raldaroFormType raldaroFormType, string applicationNumber, bool includeDownloadedOffers)
        {
            // Start by extracting an int
            int applicationAsInt;
            // Text that does not parse as an int yields an empty list.
            if (int.TryParse(applicationNumber, out applicationAsInt))
            {
                return GetAssociatedOnlineOffers(raldaroFormType, applicationAsInt, includeDownloadedOffers);
            }
            return new List<OnlineOffer>();   // Can't do anything if we don't even have a number
        }

        /// <summary>
        /// BTLFAF offers hang off a property entry, and other types hang off the document entry.
        /// With includeDownloadedOffers false, only offers whose PdfLocation is empty are returned.
        /// Each offer receives the caseID of the entry it was found on, so BTL offers carry the
        /// property's number.
        /// </summary>
        public IList<OnlineOffer> GetAssociatedOnlineOffers(
            raldaroFormType formType, int applicationNumber, bool includeDownloadedOffers)
        {
            IList<OnlineOffer> offers = new List<OnlineOffer>();
            XmlNode indexEntry;
            if (formType == raldaroFormType.BTLFAF)
            {
                indexEntry = GetBTLPropertyEntry(applicationNumber, formType);
            }
            else
            {
                indexEntry = GetSearchIndexEntry(applicationNumber, formType);
            }
            if (indexEntry != null)
            {
                foreach (XmlNode offerNode in indexEntry.SelectNodes("OnlineOffers/OnlineOffer"))
                {
                    if (includeDownloadedOffers)
                    {
                        offers.Add(new OnlineOffer(GetCaseIDFromEntry(indexEntry), offerNode));
                    }
                    else
                    {
                        if (offerNode.SelectSingleNode("PdfLocation").InnerText == string.Empty)
                        {
                            // The PDF hasn't been downloaded yet, so add to collection
                            offers.Add(new OnlineOffer(GetCaseIDFromEntry(indexEntry), offerNode));
                        }
                    }
                }
            }

            return offers;
        }

        private static XmlNode GetSearchIndexEntry(int applicationNumber, raldaroFormType raldaroFormType)
        {
            using (XmlReadLock read = Instance.Read())
            {
                // Case ids are stored zero-padded to eight digits, so 1234 is searched as
                // "00001234".
                string caseID = applicationNumber.ToString().PadLeft(8, '0');
                return read.Data.SelectSingleNode(string.Format("/index/document[type='{0}'][caseID='{1}']", raldaroFormType,
                                                                        caseID));
            }
        }

        private static XmlNode GetBTLPropertyEntry(int applicationNumber, raldaroFormType raldaroFormType)
        {
            using (XmlReadLock read = Instance.Read())
            {
                string caseID = applicationNumber.ToString().PadLeft(8, '0');
                return read.Data.SelectSingleNode(string.Format("/index/document[type='{0}']/properties/property[caseID='{1}']", raldaroFormType,
                                                                    caseID));
            }
        }

        private static int GetCaseIDFromEntry(XmlNode indexEntry)
        {
            int caseID = 0;
            XmlNode caseIDNode = indexEntry.SelectSingleNode("caseID");
            if (caseIDNode != null)
            {
                // int.Parse throws on non-numeric text. Padded text such as "00001234" parses to
                // 1234.
                caseID = int.Parse(caseIDNode.InnerText);
            }

            return caseID;
        }

        public void SaveOnlineOffer(OnlineOffer onlineOfferToUpdate)
        {
            using (
                XmlWriteLock write =
                    Instance.CheckOut(true))
            {
                string searchIndexXPath =
                    string.Format("/index/document[type='{0}' or type='{1}'][caseID='{2}']", raldaroFormType.FAF, raldaroFormType.BTLFAF,
                                  onlineOfferToUpdate.ApplicationNumerAsString);
                // First tries a FAF or BTLFAF document whose caseID equals the offer's application
                // number.
                XmlNode searchIndexEntry = write.Data.SelectSingleNode(searchIndexXPath);
                // A BTL document is not updated directly, even when its caseID matches. The search
                // moves to property entries, so the offer lands on the property with that case id.
                if (searchIndexEntry == null || FormTypeUtils.IsBTL(searchIndexEntry.SelectSingleNode("type").InnerText))
                {
                    searchIndexXPath =
                        string.Format("/index/document[type='{0}' or type='{1}']/properties/property[caseID='{2}']", raldaroFormType.FAF, raldaroFormType.BTLFAF,
                                      onlineOfferToUpdate.ApplicationNumerAsString);
                    // OK, no good - try searching on BTL properties
                    searchIndexEntry = write.Data.SelectSingleNode(searchIndexXPath);
                }
                // When nothing matches, no XML is changed, but the change event below is still
                // raised.
                if (searchIndexEntry != null)
                {
                    UpdateEntryXmlWithOffer(searchIndexEntry, onlineOfferToUpdate);
                }
            }
            // Raised only after the using block has disposed the write lock.
            NotifyIndexHasChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// An existing offer with the same DocRef and KfiRef is updated in place; otherwise a new
        /// OnlineOffer node is added under OnlineOffers, which is created when missing. The
        /// timestamp is written in the sortable "s" pattern, yyyy-MM-ddTHH:mm:ss.
        /// </summary>
        private static void UpdateEntryXmlWithOffer(XmlNode entryToUpdate, OnlineOffer onlineOfferToUpdate)
        {
            XmlNode offersNode = XmlUtils.CreateOrUpdateNode(entryToUpdate, "OnlineOffers", string.Empty);
            string offerXPath =
                String.Format("OnlineOffers/OnlineOffer[DocRef='{0}'][KfiRef='{1}']",
                              onlineOfferToUpdate.DocumentReference, onlineOfferToUpdate.KfiReference);
            XmlNode offerNode = entryToUpdate.SelectSingleNode(offerXPath);
            if (offerNode == null)
            {
                offerNode = XmlUtils.CreateNode(offersNode, "OnlineOffer");
            }
            XmlUtils.CreateOrUpdateNode(offerNode, "DocRef", onlineOfferToUpdate.DocumentReference.ToString());
            XmlUtils.CreateOrUpdateNode(offerNode, "KfiRef", onlineOfferToUpdate.KfiReference);
            XmlUtils.CreateOrUpdateNode(offerNode, "PdfLocation", onlineOfferToUpdate.OfferPdfFilePath);
            XmlUtils.CreateOrUpdateNode(offerNode, "TimeStamp", onlineOfferToUpdate.TimeStamp.ToString("s"));
            // DoesCaseHaveOutstandingOffers returns true when no offer is still waiting for
            // download. The entry goes back to ReadyToCaseTrack only if this offer is downloaded and none remain
            // outstanding.
            var newFormStatus = (onlineOfferToUpdate.Downloaded && DoesCaseHaveOutstandingOffers(entryToUpdate))?FormStatus.ReadyToCaseTrack:FormStatus.OfferAvailable;

            // The property's own status is written before the parent is examined, so the parent
            // check below already sees this update.
            UpdateFAFStatusXml(entryToUpdate, newFormStatus);

            if (entryToUpdate.Name.Equals("property"))
            {
                // The nearest document ancestor of the property, which is the BTL document that
                // owns it.
                XmlNode parentNode = entryToUpdate.SelectSingleNode("ancestor::document");

                // parentNode is dereferenced before the null check below. The parent is ReadyToCaseTrack
                // only when none of its properties have status 5.
                newFormStatus =
                    (parentNode.SelectNodes("child::properties/property/status[text()='5']").Count == 0)
                        ? FormStatus.ReadyToCaseTrack
                        : FormStatus.OfferAvailable;

                if (parentNode != null)
                    UpdateFAFStatusXml(parentNode, newFormStatus);
            }
        }

        public OnlineOffer AddNewOnlineOffer(int applicationNumber, long docRef, string KfiRef, string timeStamp)
        {

            // Create a new offer
            OnlineOffer offer = new OnlineOffer(applicationNumber, docRef, KfiRef, timeStamp);
            // The new offer goes through the same locate-and-write path as an update, then it is
            // returned to the caller.
            SaveOnlineOffer(offer);
            return offer;
        }

        private static void UpdateFAFStatusXml(XmlNode entryToUpdate, FormStatus status)
        {
            XmlNode statusNode = GetFormStatusNode(entryToUpdate);
            // The status is stored as the enum's integer value. The entry needs a status child,
            // because a null statusNode makes this assignment throw.
            statusNode.InnerText = ((int)status).ToString();
        }

        private static bool DoesCaseHaveOutstandingOffers(XmlNode indexEntryToCheck)
        {
            // Only offers whose PdfLocation element exists and is empty match. An offer without a
            // PdfLocation element is not counted as waiting.
            XmlNode offersNotDownloadedNode = indexEntryToCheck.SelectSingleNode("./OnlineOffers/OnlineOffer[PdfLocation='']");
            return offersNotDownloadedNode == null;
        }

        private static XmlNode GetFormStatusNode(XmlNode searchIndexEntry)
        {
            if (searchIndexEntry != null)
            {
                return searchIndexEntry.SelectSingleNode("status");
            }
            return null;
        }
    }
}
