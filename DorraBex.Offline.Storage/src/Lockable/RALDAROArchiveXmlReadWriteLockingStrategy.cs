/*
 * Commits the XML document to the archive by handing it to one StorageManager, shared by all
 * instances, under the archive search index key.
 */
#region References

using System.Xml;

#endregion

namespace DorraBex.Offline.Storage.Lockable
{
    public class RALDAROArchiveXmlReadWriteLockingStrategy : RALDAROXmlReadWriteLockingStrategy
    {
        private static readonly StorageManager StorageManager = new StorageManager();

        protected override void ConcreteCommit(XmlDocument data)
        {
            StorageManager.AddToArchive(DorraBex.Offline.Storage.StorageManager.ARCHIVE_SEARCH_INDEX_KEY, data);
        }
    }
}
