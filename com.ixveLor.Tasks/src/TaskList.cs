/*
 * Task queue backed by a synchronized ArrayList. Add and Insert reject null and then raise
 * TaskAvailable after storing the item, which a TaskRunner listens to in order to pull work. The
 * indexer setter, RemoveAt, Remove, Clear and the non-generic IList.Insert change the list without
 * raising it. Multi-step operations must lock SyncRoot, as the runner does when taking the head
 * item.
 */
using System;
using System.Collections;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Represents a collection of <see cref="ITask"/> objects.
	/// </summary>
	public sealed class TaskList : IList
	{
	
		ArrayList tasks;
		
		public TaskList()
		{
			// The synchronized wrapper makes each single call atomic; check-then-act sequences
			// still need a lock on SyncRoot.
			this.tasks = ArrayList.Synchronized(new ArrayList());
		}
		
		
		public event EventHandler TaskAvailable;
		
		
		public int Add(ITask value)
		{
			if( value == null ) throw new ArgumentNullException("value");

			int result = tasks.Add(value);
			// Raised after the item is stored and on the calling thread, so a listening runner may
			// already have removed and queued the task before Add returns.
			OnTaskAvailable();

			return result;
		}

		
		public void Insert(int index, ITask value)
		{
			if( value == null ) throw new ArgumentNullException("value");
		
			tasks.Insert(index, value);
			OnTaskAvailable();
		}
		
		
		public ITask this[int index] {
			get {
				return (ITask) tasks[index];
			}
			// Stores the value as given; the IList indexer routes through ValidateValue first.
			set {
				tasks[index] = value;
			}
		}


		public bool Contains(ITask value)
		{
			return (IndexOf(value) != -1);
		}

		
		public int IndexOf(ITask value)
		{
			if( value == null ) return -1;
			
			return tasks.IndexOf(value);
		}	

	
		public void CopyTo(ITask[] array, int index)
		{
			tasks.CopyTo(array, index);
		}
		
		
		/// <summary>
		/// With allowNull true, null returns null so the search methods just look for a null entry;
		/// a non-ITask value such as a string throws ArgumentException in either mode.
		/// </summary>
		ITask ValidateValue(object value, bool allowNull)
		{
			if( allowNull ) {
				if( value == null )	return null;
			}
			else {
				if( value == null ) throw new ArgumentNullException("value");
			}
			
			ITask task = value as ITask;
			if( task == null )
				throw new ArgumentException(
					string.Format("value must be of type {0:s}", typeof(ITask).FullName),
					"value"
				);
				
			return task;
		}

		
		public bool IsReadOnly {
			get {
				return false;
			}
		}

		
		public void RemoveAt(int index)
		{
			tasks.RemoveAt(index);
		}
		
		public void Remove(object value) {
			tasks.Remove(value);
		}

		/// <summary>
		/// Searching for null gives false here and -1 from IndexOf rather than throwing.
		/// </summary>
		bool IList.Contains(object value)
		{	
			return tasks.Contains(ValidateValue(value, true));
		}

		public void Clear() {
			tasks.Clear();
		}

		int IList.IndexOf(object value)
		{	
			return tasks.IndexOf(ValidateValue(value, true));
		}

		object IList.this[int index] {
			get {
				return this[index];
			}
			set {
				this[index] = ValidateValue(value, false);
			}
		}	

		void IList.Insert(int index, object value)
		{
			tasks.Insert(index, ValidateValue(value, false));
		}
		
		int IList.Add(object value)
		{
			return Add(ValidateValue(value, false));
		}

		public bool IsFixedSize {
			get {
				return tasks.IsFixedSize;
			}
		}

		public bool IsSynchronized {
			get {
				return tasks.IsSynchronized;
			}
		}

		public int Count {
			get {
				return tasks.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			tasks.CopyTo(array, index);
		}
		
		public object SyncRoot {
			get {
				return tasks.SyncRoot;
			}
		}

	
		public IEnumerator GetEnumerator()
		{
			return tasks.GetEnumerator();
		}

		
		void OnTaskAvailable()
		{		
			if( TaskAvailable != null )
				TaskAvailable(this, EventArgs.Empty);
		}
	}
}
