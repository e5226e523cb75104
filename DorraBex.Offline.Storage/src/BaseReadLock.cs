/*
 * Takes the shared read lock on construction, then calls the subclass's LockData hook; Dispose
 * reverses this by calling UnlockData, then releasing the read lock.
 */
using System;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Holds a read lock on the data from construction until Dispose; the data is locked against
    /// change for as long.
    /// </summary>
    public abstract class BaseReadLock<DataType> : IDisposable
    {
        private readonly DataType _data;
        private readonly ILockingImplementation _lockingImplementation;
        /// <summary>
        /// Set on the first Dispose so that later calls do nothing and the read lock is released
        /// only once.
        /// </summary>
        private bool _released;

        protected BaseReadLock(DataType data, ILockingImplementation lockingImplementation)
        {
            _data = data;
            _lockingImplementation = lockingImplementation;
            _lockingImplementation.AcquireReadLock();
            // Runs after the read lock is taken.
            LockData();
        }

        public DataType Data
        {
            get { return _data; }
        }

        protected abstract void LockData();

        protected abstract void UnlockData();

        public void Dispose()
        {
            if (_released)
            {
                return;
            }
            _released = true;
            try
            {
                UnlockData();
            }
            finally
            {
                // Runs even when UnlockData throws, so the read lock is still released.
                _lockingImplementation.ReleaseReadLock();
            }
        }
    }
}
