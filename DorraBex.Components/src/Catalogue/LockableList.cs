/*
 * Wraps an IList and forwards each IList member to it. While Lock is in effect, every mutating
 * member throws InvalidOperationException and the wrapped list is left untouched. The read lock in
 * this folder sets and clears that flag. The type is also the XML-serialized form of the catalogue
 * index, which needs the public parameterless constructor.
 */
using System;
using System.Collections.Generic;

namespace DorraBex.Components.Catalogue
{
    public class LockableList<DataType> : IList<DataType>
    {
        /// <summary>
        /// The list passed in is stored as given, not copied. Changes made through another
        /// reference to it bypass the lock.
        /// </summary>
        private IList<DataType> internalList;
        /// <summary>
        /// A plain flag, not a count: one Unlock clears it even after two Lock calls.
        /// </summary>
        private bool isLocked;
			
			/// <summary>
			/// Needed by XmlSerializer to create the list before filling it from the index file.
			/// </summary>
			public LockableList()
			{
				this.internalList = new List<DataType>();
			}


        /// <summary>
        /// Stores the argument as it is; a null list makes every later member throw
        /// NullReferenceException.
        /// </summary>
        public LockableList(IList<DataType> internalList)
        {
            this.internalList = internalList;
        }

        public void Lock()
        {
            isLocked = true;
        }

        public void Unlock()
        {
            isLocked = false;
        }

        /// <summary>
        /// Called first in each mutator, so a locked list throws before the wrapped list is
        /// touched.
        /// </summary>
        private void ThrowIfReadOnly()
        {
            if (isLocked)
            {
                throw new InvalidOperationException("The list is read only and cannot be changed");
            }
        }

        #region IList<DataType> Members

        public int IndexOf(DataType item)
        {
            return internalList.IndexOf(item);
        }

        public void Insert(int index, DataType item)
        {
            ThrowIfReadOnly();
            internalList.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ThrowIfReadOnly();
            internalList.RemoveAt(index);
        }

        /// <summary>
        /// Reads are always allowed; only the setter is guarded.
        /// </summary>
        public DataType this[int index]
        {
            get
            {
                return internalList[index];
            }
            set
            {
                ThrowIfReadOnly();
                internalList[index] = value;
            }
        }
        #endregion

        #region ICollection<DataType> Members

        public void Add(DataType item)
        {
            ThrowIfReadOnly();
            internalList.Add(item);
        }

        public void Clear()
        {
            ThrowIfReadOnly();
            internalList.Clear();
        }

        public bool Contains(DataType item)
        {
            return internalList.Contains(item);
        }

        public void CopyTo(DataType[] array, int arrayIndex)
        {
            internalList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return internalList.Count; }
        }

        /// <summary>
        /// True while locked, and also when the wrapped list is itself read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return isLocked || internalList.IsReadOnly; }
        }

        public bool Remove(DataType item)
        {
            ThrowIfReadOnly();
            return internalList.Remove(item);
        }

        #endregion

        #region IEnumerable<DataType> Members

        /// <summary>
        /// Enumerates the wrapped list directly. Changes through this wrapper are blocked while it
        /// is locked, so enumeration under a read lock sees a stable list.
        /// </summary>
        public IEnumerator<DataType> GetEnumerator()
        {
            return internalList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return internalList.GetEnumerator();
        }

        #endregion
    }
}
