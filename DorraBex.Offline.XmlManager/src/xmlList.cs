/*
 * Presents an object that meets the non-generic IList, ICollection and IEnumerable contracts
 * without holding any elements. Reads return fixed values (null, false or zero), the adding,
 * removing and copying members return without effect, and the only state is a string kept through
 * the write-only xmlString property.
 */
using System;
using System.Collections;

namespace DorraBex.Offline.XmlManager
{
	public class xmlList : IList
	{
		private string _xmlString;

		#region IList Members

		public bool IsReadOnly
		{
			get { return false;}
		}

		public object this[int index]
		{
			set {}
			get 
			{
				return null;
			}

		}

		public void RemoveAt(int index)
		{
		}

		public void Insert(int index, object value)
		{
		}

		public void Remove(object value)
		{
		}

		public bool Contains(object value)
		{
			return false;
		}

		public void Clear()
		{
		}

		public int IndexOf(object value)
		{
			return 0;
		}

		public int Add(object value)
		{
			return 0;
		}

		#endregion

		#region ICollection Members

		public bool IsFixedSize
		{
			get {return false; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			get { return 0; }
		}

		public void CopyTo(Array array, int index)
		{
		}

		public object SyncRoot
		{
			get { return null; }
		}

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion

		public string xmlString
		{
			set { _xmlString = value; }
		}
	}
}
