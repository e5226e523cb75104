using System;
using System.Collections;

namespace com.ixveLor.ApplicationUpdate.Configuration
{
	/// <summary>
	/// Collection class that contains UpdateMethod objects.
	/// </summary>
	public class UpdateMethodCollection : CollectionBase
	{
		/// <summary>
		/// Gets or sets the <see cref="UpdateMethod" /> at a certain index.
		/// </summary>
		public UpdateMethod this[int index]
		{
			// Only an exact UpdateMethod can be stored here, so this cast always succeeds.
			get { return ((UpdateMethod)(List[index])); }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a <see cref="UpdateMethod" /> to the collection.
		/// </summary>
		/// <param name="value">The <see cref="UpdateMethod" /> instance.</param>
		public int Add(UpdateMethod value)
		{
			// Returns the index of the new item.
			return List.Add(value);
		}

		/// <summary>
		/// Returns the index of a certain <see cref="UpdateMethod" /> in the collection.
		/// </summary>
		/// ///<returns>
		/// The index of the <see cref="UpdateMethod" />, -1 if not found.
		/// </returns>
		public int IndexOf(UpdateMethod value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Inserts a <see cref="UpdateMethod" /> into the collection.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The <see cref="UpdateMethod" />.</param>
		public void Insert(int index, UpdateMethod value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes a certain <see cref="UpdateMethod" /> from the collection.
		/// </summary>
		/// <param name="value">The element to remove.</param>
		public void Remove(UpdateMethod value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Returns if the collection contains a certain <see cref="UpdateMethod" />.
		/// </summary>
		/// <param name="value">The element to look for.</param>
		/// <returns>Whether or not the element is in the collection.</returns>
		public bool Contains(UpdateMethod value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Copies the collection to a compatible one-dimensional array, 
		/// starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The target array.</param>
		/// <param name="index">The array index to use.</param>
		public void CopyTo(UpdateMethod[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Requires the exact UpdateMethod type; unlike TaskCollection, which uses an as-cast,
		/// subclasses are rejected here. CollectionBase calls this before every insert, set and
		/// remove.
		/// </summary>
		protected override void OnValidate(object value)
		{
		 	if (value.GetType() != typeof(UpdateMethod))
			{
				throw new ArgumentException("value must be of type UpdateMethod.");
			}
		}
	}
}
