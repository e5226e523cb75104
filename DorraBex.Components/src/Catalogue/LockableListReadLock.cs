/*
 * Read lock that requires the data to be a LockableList. LockData makes the list reject changes,
 * and UnlockData lets changes through again. With any other IList type, both methods throw.
 */
using System;
using System.Collections.Generic;
using DorraBex.Offline.Storage;

namespace DorraBex.Components.Catalogue
{
    class LockableListReadLock<DataType> : BaseReadLock<IList<DataType>>
    {
        public LockableListReadLock(IList<DataType> data, ILockingImplementation lockingImplementation) : base(data, lockingImplementation) { }

        protected override void LockData()
        {
            // Any other list type cannot be frozen, so locking it fails with an exception rather
            // than giving an unprotected read.
            if (this.Data is LockableList<DataType>)
                ((LockableList<DataType>)Data).Lock();
            else
                throw new Exception(string.Format("Cannot lock list of type {0}",Data.GetType().Name));
        }
        protected override void UnlockData()
        {
            // Must match LockData. Unlock clears the single flag, so it also ends a lock that
            // another reader set.
            if (this.Data is LockableList<DataType>)
                ((LockableList<DataType>)Data).Unlock();
            else
                throw new Exception(string.Format("Cannot unlock list of type {0}", Data.GetType().Name));
        }
    }
}
