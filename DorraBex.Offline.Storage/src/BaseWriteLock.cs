using System;

namespace DorraBex.Offline.Storage
{
    public delegate void WriteLockReleasingEventHandler<DataType>(object sender, DataType data);

    /// <summary>
    /// Holds the write lock on the data from construction until Dispose. WriteLockReleasing is
    /// raised while the lock is still held, so a handler may commit the data.
    /// </summary>
    public abstract class BaseWriteLock<DataType> : IDisposable
    {
        private readonly DataType _data;
        private readonly ILockingImplementation _lockingImplementation;
        private bool _released;

        public event WriteLockReleasingEventHandler<DataType> WriteLockReleasing;

        protected BaseWriteLock(DataType data, ILockingImplementation lockingImplementation)
        {
            _data = data;
            _lockingImplementation = lockingImplementation;
            _lockingImplementation.AcquireWriteLock();
        }

        public DataType Data
        {
            get { return _data; }
        }

        public void Dispose()
        {
            if (_released)
            {
                return;
            }
            _released = true;
            try
            {
                if (WriteLockReleasing != null)
                {
                    WriteLockReleasing(this, _data);
                }
            }
            finally
            {
                _lockingImplementation.ReleaseWriteLock();
            }
        }
    }
}
