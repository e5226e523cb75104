/*
 * Commits XML by storing it under StorageManager.SEARCH_INDEX_KEY through one StorageManager
 * shared by all instances.
 */
using System.Xml;

namespace DorraBex.Offline.Storage
{
    public class RALDAROXmlReadWriteLockingStrategy : BaseXmlReadWriteLockingStrategy
    {
        private static readonly StorageManager _storageManager = new StorageManager();

        protected override void ConcreteCommit(XmlDocument data)
        {
            _storageManager.Add(StorageManager.SEARCH_INDEX_KEY, data);
        }
    }
}
