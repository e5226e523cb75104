using System;

namespace DorraBex.Offline.Storage.StorageIndex
{
    /// <summary>
    /// A case reader that says when the cases it reads have changed.
    /// </summary>
    public interface ICaseStorage : ICaseReader
    {
        event EventHandler CaseStorageChanged;
    }
}
