using System.IO;
using System.Xml;
using DorraBex.Offline.Storage.Lockable;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The search index of the current user's archived cases, kept in the archive storage.
    /// </summary>
    public class ArchiveSearchIndex : SearchIndexXmlDataSource, ISearchIndex
    {
        private readonly RALDAROArchiveXmlReadWriteLockingStrategy _lockingStrategy = new RALDAROArchiveXmlReadWriteLockingStrategy();

        public ArchiveSearchIndex()
            : base(FetchOrCreateArchiveIndexFromStorage())
        {
        }

        public new static ArchiveSearchIndex Instance
        {
            get { return ServiceLocator.Instance.Resolve<ISearchIndex>("archive") as ArchiveSearchIndex; }
        }

        protected override ILockingStrategy<XmlDocument> LockingStrategy
        {
            get { return _lockingStrategy; }
        }

        /// <summary>
        /// A user without archived cases starts with an empty "index" root, which is saved at once.
        /// The index holds the date of the last periodic archive (lastArchivedDate, empty until the
        /// first), which the periodic archive reads and stamps.
        /// </summary>
        private static XmlDocument FetchOrCreateArchiveIndexFromStorage()
        {
            StorageManager storageManager = new StorageManager();
            XmlDocument index = storageManager.ArchiveContains(StorageManager.ARCHIVE_SEARCH_INDEX_KEY)
                ? storageManager.GetDataFromArchive(StorageManager.ARCHIVE_SEARCH_INDEX_KEY) as XmlDocument
                : null;
            if (index == null)
            {
                index = new XmlDocument();
                index.AppendChild(index.CreateElement("index"));
            }
            if (index.SelectSingleNode("/index/lastArchivedDate") == null)
            {
                index.DocumentElement.AppendChild(index.CreateElement("lastArchivedDate"));
                storageManager.AddToArchive(StorageManager.ARCHIVE_SEARCH_INDEX_KEY, index);
            }
            // Archiving moves the cases' illustration PDFs and decision certificates into this folder.
            Directory.CreateDirectory(storageManager.ArchivePdfDirectoryLocation());
            return index;
        }
    }
}
