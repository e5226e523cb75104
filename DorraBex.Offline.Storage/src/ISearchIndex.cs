using System;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// A search index of the saved cases: one "document" entry per form under an "index" root.
    /// </summary>
    public interface ISearchIndex
    {
        event EventHandler SearchIndexChange;

        XmlReadLock Read();

        XmlWriteLock CheckOut(bool autoCommit);
    }
}
