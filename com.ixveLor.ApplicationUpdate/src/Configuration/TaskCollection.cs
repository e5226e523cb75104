using System;
using System.Collections;

namespace com.ixveLor.ApplicationUpdate.Configuration
{
	/// <summary>
	/// Collection class that contains
	/// <see cref="Task" />
	/// objects.
	/// </summary>
	[Serializable]
	public class TaskCollection : CollectionBase
	{
		/// <summary>
		/// Gets or sets the <see cref="Task" /> at a certain index.
		/// </summary>
		public Task this[int index]
		{
			// The cast throws InvalidCastException only if OnValidate has been bypassed.
			get { return ((Task)(List[index])); }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a <see cref="Task" /> to the collection.
		/// </summary>
		/// <param name="value">The <see cref="Task" /> instance.</param>
		/// <returns>
		/// The index of the added key value pair.
		/// </returns>
		public int Add(Task value)
		{
			// Returns the index of the new item.
			return List.Add(value);
		}

		/// <summary>
		/// Returns the index of a certain <see cref="Task" /> in the collection.
		/// </summary>
		/// ///<returns>
		/// The index of the <see cref="Task" />, -1 if not found.
		/// </returns>
		public int IndexOf(Task value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Inserts a <see cref="Task" /> into the collection.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The <see cref="Task" />.</param>
		public void Insert(int index, Task value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes a certain <see cref="Task" /> from the collection.
		/// </summary>
		/// <param name="value">The element to remove.</param>
		public void Remove(Task value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Returns if the collection contains a certain <see cref="Task" />.
		/// </summary>
		/// <param name="value">The element to look for.</param>
		/// <returns>Whether or not the element is in the collection.</returns>
		public bool Contains(Task value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Copies the collection to a compatible one-dimensional array, 
		/// starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The target array.</param>
		/// <param name="index">The array index to use.</param>
		public void CopyTo(Task[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// CollectionBase calls this before every insert, set and remove, including calls through
		/// the untyped IList interface. It rejects null and any non-Task value; subclasses of Task
		/// are accepted.
		/// </summary>
		protected override void OnValidate(object value)
		{
			Task task = value as Task;
			
			if (task == null)
			{
				throw new ArgumentException("value must be of type Task.");
			}
		}
	}
}
