/*
 * Implements ILockingImplementation over one ReaderWriterLock, so many readers or one writer can
 * hold it. Acquire calls wait with no timeout, and the held-lock checks report only the calling
 * thread's state. A thread holding a read lock must release it before asking for the write lock.
 */
using System;
using System.Threading;

namespace DorraBex.Offline.Storage
{
    public class ReadWriteLock : ILockingImplementation
    {
        private ReaderWriterLock _readerWriterLock;

        public ReadWriteLock()
        {
            _readerWriterLock = new ReaderWriterLock();
        }

        #region ILockingImplementation Members

        void ILockingImplementation.AcquireReadLock()
        {
            // A timeout of -1 waits indefinitely.
            _readerWriterLock.AcquireReaderLock(-1);
        }

        void ILockingImplementation.ReleaseReadLock()
        {
            // Releasing a lock the calling thread does not hold makes ReaderWriterLock throw
            // ApplicationException.
            _readerWriterLock.ReleaseReaderLock();
        }

        void ILockingImplementation.AcquireWriteLock()
        {
            // If the current thread already has a ReadLock, an InvalidOperationException is thrown.
            if (_readerWriterLock.IsReaderLockHeld)
            {
                // Without this check the writer would wait with no timeout for every reader to
                // leave, including this thread.
                throw new InvalidOperationException(
                    "A thread holding a ReadLock cannot request a WriteLock until the ReadLock is released.");
            }
            _readerWriterLock.AcquireWriterLock(-1);
        }

        void ILockingImplementation.ReleaseWriteLock()
        {
            _readerWriterLock.ReleaseWriterLock();
        }

        bool ILockingImplementation.CurrentThreadHasReadLock
        {
            // Reports only whether the calling thread holds a read lock, not other threads.
            get { return _readerWriterLock.IsReaderLockHeld; }
        }

        bool ILockingImplementation.CurrentThreadHasWriteLock
        {
            get { return _readerWriterLock.IsWriterLockHeld; }
        }

        #endregion
    }
}
