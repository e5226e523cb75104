/*
 * First-in, first-out queue of workflow activities backed by a linked list. It raises
 * ActivityAvailable when an enqueue makes an empty queue non-empty, and enumeration walks from
 * front to back without removing anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Security.Login.Workflow
{
	public class WorkflowActivityQueue : IEnumerable<IWorkflowActivity>, ICollection
	{
		public void Enqueue(IWorkflowActivity activity)
		{
			list.AddLast(activity);

			// Fires only when the queue goes from empty to one item; enqueuing onto a queue that
			// already holds items raises nothing, so a listener has to drain the queue instead of
			// taking one item per event.
			if (list.Count == 1)
			{
				OnActivityAvailable();
			}
		}

		public IWorkflowActivity Dequeue()
		{
			IWorkflowActivity result;
			if (!TryDequeue(out result))
			{
				throw new InvalidOperationException("Queue is empty.");
			}

			return result;
		}

		/// <summary>
		/// Returns false and a null activity when the queue is empty instead of throwing; Dequeue
		/// turns that case into InvalidOperationException.
		/// </summary>
		public bool TryDequeue(out IWorkflowActivity activity)
		{
			LinkedListNode<IWorkflowActivity> node = list.First;
			if (node != null)
			{
				activity = node.Value;
				list.RemoveFirst();
				return true;
			}

			activity = null;
			return false;
		}

		protected virtual void OnActivityAvailable()
		{
			if (ActivityAvailable != null)
			{
				ActivityAvailable(this, EventArgs.Empty);
			}
		}

        public event EventHandler ActivityAvailable;

		public IEnumerator<IWorkflowActivity> GetEnumerator()
		{ 
			return list.GetEnumerator();
		}

        private LinkedList<IWorkflowActivity> list = new LinkedList<IWorkflowActivity>();

		#region IEnumerable Members
		IEnumerator IEnumerable.GetEnumerator()
		{
			return list.GetEnumerator();
		}
		#endregion

		#region ICollection Members
		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection) list).CopyTo(array, index);		
		}

		public int Count { get { return list.Count; } }

		bool ICollection.IsSynchronized { get { return false; } }

		public object SyncRoot { get { return ((ICollection) list).SyncRoot; } }
		#endregion
		
	}
}
