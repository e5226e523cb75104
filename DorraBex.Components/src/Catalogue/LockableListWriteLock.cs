/*
 * Write lock for catalogue lists that adds nothing to BaseWriteLock. It is the concrete type
 * LockableListLockingStrategy creates and attaches its auto-commit handler to.
 */
using System.Collections.Generic;
using DorraBex.Offline.Storage;

namespace DorraBex.Components.Catalogue
{
    class LockableListWriteLock<DataType> : BaseWriteLock<IList<DataType>>
    {
        public LockableListWriteLock(IList<DataType> data, ILockingImplementation lockingImplementation) : base(data, lockingImplementation) { }
    }
}
