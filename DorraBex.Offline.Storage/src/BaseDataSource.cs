/*
 * Keeps one data object, fixed at construction, and passes every read, checkout and commit of it
 * to the locking strategy a subclass supplies, so the data is reached only through the locks that
 * strategy returns.
 */
namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Data shared between threads; all access goes through the locks of its locking strategy.
    /// </summary>
    public abstract class BaseDataSource<DataType>
    {
        private readonly DataType _data;

        protected BaseDataSource(DataType data)
        {
            _data = data;
        }

        protected abstract ILockingStrategy<DataType> LockingStrategy { get; }

        public BaseReadLock<DataType> Read()
        {
            return LockingStrategy.Read(_data);
        }

        public BaseWriteLock<DataType> CheckOut()
        {
            // Without autoCommit the caller must call Commit itself while still holding the write
            // lock.
            return CheckOut(false);
        }

        public BaseWriteLock<DataType> CheckOut(bool autoCommit)
        {
            return LockingStrategy.CheckOut(_data, autoCommit);
        }

        public void Commit()
        {
            LockingStrategy.Commit(_data);
        }
    }
}
