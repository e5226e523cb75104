/*
 * Has the same shape as NotifyCollectionChangingEventArgs but does not derive from EventArgs.
 */
namespace DorraBex.Framework.Model
{
    public class NotifyCollectionPreChangeEventArgs
    {
        public NotifyCollectionPreChangeEventArgs(NotifyCollectionChangingAction action, object changingItem)
        {
            ChangingItem = changingItem;
            Action = action;
        }

        /// <summary>
        /// ModelCollection.Remove raises this before clearing the item's relevance, passing the
        /// list count and the item's current index.
        /// </summary>
        public NotifyCollectionPreChangeEventArgs(NotifyCollectionChangingAction action, object changingItem, int newStartingIndex, int oldStartingIndex)
            : this(action, changingItem)
        {
            NewStartingIndex = newStartingIndex;
            OldStartingIndex = oldStartingIndex;
        }

        public NotifyCollectionChangingAction Action { get; private set; }

        public object ChangingItem { get; private set; }
        public int NewStartingIndex { get; set; }
        public int OldStartingIndex { get; set; }
    }
}
