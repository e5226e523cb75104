namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Hands out read and write locks on a data source's data and saves the data on Commit.
    /// </summary>
    public interface ILockingStrategy<DataType>
    {
        BaseReadLock<DataType> Read(DataType data);

        BaseWriteLock<DataType> CheckOut(DataType data, bool autoCommit);

        void Commit(DataType data);
    }
}
