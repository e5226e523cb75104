/*
 * Hands out read and write locks over the catalogue list and persists the list by XML-serializing
 * it into the index file. One ReadWriteLock is shared by every lock this strategy creates. With
 * autoCommit, CheckOut hooks Commit to the write lock's release event, so releasing the lock
 * writes the file. Otherwise the caller must call Commit while still holding the write lock.
 */
using System.IO;
using System.Xml.Serialization;
using DorraBex.Offline.Storage;
using DorraBex.Utilities.Logging;
using System.Collections.Generic;
using System;

namespace DorraBex.Components.Catalogue
{

    class LockableListLockingStrategy<DataType> : ILockingStrategy<IList<DataType>> where DataType : class
    {
        private FileInfo indexFile;

        /// <summary>
        /// One per strategy instance and shared by all the read and write locks it returns, so they
        /// exclude each other.
        /// </summary>
        private ILockingImplementation lockingImplementation = new ReadWriteLock();

        public LockableListLockingStrategy(FileInfo indexFile)
        {
            this.indexFile = indexFile;
        }

        #region ILockingStrategy<IList<DataType>> Members

        public BaseReadLock<IList<DataType>> Read(IList<DataType> data)
        {
            if (data == null)
                throw new ArgumentNullException("data", "Mandatory parameter not supplied.");

            return new LockableListReadLock<DataType>(data, lockingImplementation);
        }

        /// <summary>
        /// When autoCommit is true, the returned lock writes the data to the index file as it is
        /// released, through writeLock_WriteLockReleasing.
        /// </summary>
        public BaseWriteLock<IList<DataType>> CheckOut(IList<DataType> data, bool autoCommit)
        {
            if (data == null)
                throw new ArgumentNullException("data", "Mandatory parameter not supplied.");

            LockableListWriteLock<DataType> writeLock = new LockableListWriteLock<DataType>(data, lockingImplementation);
            if (autoCommit)
            {
                writeLock.WriteLockReleasing += writeLock_WriteLockReleasing;
            }
            return writeLock;
        }

        /// <summary>
        /// Checks run in order: data not null, then current thread holds the write lock, then an
        /// index file is set. Only after these checks pass is the file overwritten.
        /// </summary>
        public void Commit(IList<DataType> data)
        {
            if (data == null)
                throw new ArgumentNullException("data", "Mandatory parameter not supplied.");

            if (!this.lockingImplementation.CurrentThreadHasWriteLock)
                throw new System.InvalidOperationException("Cannot Commit() on a data source that has not been checked out.");

            if (indexFile == null)
                throw new Exception("Locking strategy not properly initialised with an index file");

            try
            {
                // A read-only index file would make the Create open below fail.
                if (indexFile.Exists)
                    indexFile.IsReadOnly = false;

                // FileMode.Create truncates the existing index, and FileShare.None keeps readers
                // out during the write. An index left unreadable by a failed write is deleted and
                // replaced by an empty list when ComponentCatalogue.Instance next loads it.
                using (FileStream stream = new FileStream(indexFile.FullName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // Same root type that ComponentCatalogue.Instance deserializes, so written
                    // files can be read back.
                    XmlSerializer ser = new XmlSerializer(typeof(LockableList<DataType>));
                    ser.Serialize(stream, data);
                }
            }
            catch (InvalidOperationException ex)
            {
                // Serialization errors are logged and not rethrown, so the caller of Commit
                // continues as if the write succeeded.
                Logging.Log.Error(ex.Message, ex);
                Logging.Log.Error(ex.InnerException.Message, ex.InnerException);
            }
        }

        #endregion

        /// <summary>
        /// Runs as the auto-commit write lock is released and persists the list it carries.
        /// </summary>
        private void writeLock_WriteLockReleasing(object sender, IList<DataType> data)
        {
            Commit(data);
        }
    }
}
