/*
 * Describes a collection change that is about to happen: the action and the affected item,
 * optionally with positions.
 */
using System;

namespace DorraBex.Framework.Model
{
    public class NotifyCollectionChangingEventArgs : EventArgs
    {
        public NotifyCollectionChangingEventArgs(NotifyCollectionChangingAction action, object changingItem)
        {
            ChangingItem = changingItem;
            Action = action;
        }

        /// <summary>
        /// ModelCollection.Remove passes the inner list's count as newStartingIndex and the item's
        /// current index as oldStartingIndex, because it is about to move the item to the end.
        /// </summary>
        public NotifyCollectionChangingEventArgs(NotifyCollectionChangingAction action, object changingItem, int newStartingIndex, int oldStartingIndex)
            : this(action, changingItem)
        {
            NewStartingIndex = newStartingIndex;
            OldStartingIndex = oldStartingIndex;
        }

        public NotifyCollectionChangingAction Action { get; private set; }

        public object ChangingItem { get; private set; }
        /// <summary>
        /// These two stay 0 when the two-argument constructor is used, as for Add.
        /// </summary>
        public int NewStartingIndex { get; set; }
        public int OldStartingIndex { get; set; }
    }
}
