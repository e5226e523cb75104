using System;
using System.Xml;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Guards an XML document with one read-write lock; where the document is saved on Commit is up
    /// to the subclass.
    /// </summary>
    public abstract class BaseXmlReadWriteLockingStrategy : ILockingStrategy<XmlDocument>
    {
        private readonly ILockingImplementation _lockingImplementation = new ReadWriteLock();

        public BaseReadLock<XmlDocument> Read(XmlDocument data)
        {
            if (data == null)
                throw new ArgumentNullException("data", "Mandatory parameter not supplied.");

            return new XmlReadLock(data, _lockingImplementation);
        }

        /// <summary>
        /// With autoCommit the document is saved when the write lock is released.
        /// </summary>
        public BaseWriteLock<XmlDocument> CheckOut(XmlDocument data, bool autoCommit)
        {
            if (data == null)
                throw new ArgumentNullException("data", "Mandatory parameter not supplied.");

            XmlWriteLock writeLock = new XmlWriteLock(data, _lockingImplementation);
            if (autoCommit)
            {
                writeLock.WriteLockReleasing += delegate(object sender, XmlDocument lockedData) { Commit(lockedData); };
            }
            return writeLock;
        }

        /// <summary>
        /// Allowed only while the current thread holds the write lock.
        /// </summary>
        public void Commit(XmlDocument data)
        {
            if (data == null)
                throw new ArgumentNullException("data", "Mandatory parameter not supplied.");

            if (!_lockingImplementation.CurrentThreadHasWriteLock)
                throw new InvalidOperationException("Cannot Commit() on a data source that has not been checked out.");

            ConcreteCommit(data);
        }

        protected abstract void ConcreteCommit(XmlDocument data);
    }
}
