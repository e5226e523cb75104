namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The lock behind a data source: many readers at once, or one writer alone.
    /// </summary>
    public interface ILockingImplementation
    {
        void AcquireReadLock();

        void ReleaseReadLock();

        void AcquireWriteLock();

        void ReleaseWriteLock();

        bool CurrentThreadHasReadLock { get; }

        bool CurrentThreadHasWriteLock { get; }
    }
}
