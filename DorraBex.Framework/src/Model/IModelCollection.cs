using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace DorraBex.Framework.Model
{
	using DorraBex.Framework.RuleEngine;

	/// <summary>
	/// Kinds of change announced through CollectionChanging before the collection itself is
	/// altered.
	/// </summary>
	public enum NotifyCollectionChangingAction
	{
		Add,
		Move
	}

	public delegate void NotifyCollectionChangingEventHandler( object sender, NotifyCollectionChangingEventArgs args );
	public delegate void NotifyCollectionPreChangeEventHandler( object sender, NotifyCollectionPreChangeEventArgs args );

	/// <summary>
	/// A model-bound list whose size is held between MinCount and MaxCount, with items created by
	/// Add rather than passed in.
	/// </summary>
	public interface IModelCollection : IEnumerable
	{
		IEnumerable InnerList { get; }

		int MaxCount { get; }
		int MinCount { get; set; }
		/// <summary>
		/// Count is settable, so clients may resize the collection directly instead of calling Add
		/// or Remove one at a time.
		/// </summary>
		int Count { get; set; }

		void Add();
		void Remove( ModelCollectionItem item );

		event NotifyCollectionChangingEventHandler CollectionChanging;
	}

	/// <summary>
	/// Lets a collection undo a single change described by the same args that announced it.
	/// </summary>
	internal interface IModelCollectionRewind
	{
		void RewindItem( NotifyCollectionChangedEventArgs changeArgs );
	}

	/// <summary>
	/// An interface providing extra notififcations about model collection items with relevance. 
	/// </summary>
	public interface INotifyRelevanceChanged
	{
		/// <summary>
		/// Notify collection clients that item won't be relevant any longer after this operation.
		/// </summary>
		event Action<object, string> RelevanceChanged;

		/// <summary>
		/// Return true if this item is relevant for this property, otherwise false
		/// </summary>
		bool IsRelevant( string propertyName );

		/// <summary>
		/// True if what properties collection item is relevant for matters
		/// </summary>
		bool HasRelevance { get; }
	}
}
