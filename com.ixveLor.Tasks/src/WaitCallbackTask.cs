/*
 * Adapts a WaitCallback into a task: PerformExecute invokes it with the stored state, and a null
 * description falls back to TaskBase's, which is ToString().
 */
using System;
using System.Threading;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Encapsulates a <see cref="System.Threading.WaitCallback"/> delegate
	/// and allows the delegate to be run within a <see cref="TaskRunner"/> thread.
	/// </summary>
	public class WaitCallbackTask : TaskBase
	{
		#region Fields
		WaitCallback callback;
		string description;
		object state;
		#endregion

		#region Constructors
		/// <summary>
		/// Passing this sentinel as the state makes the callback receive the task itself, for
		/// example so it can check IsAborting.
		/// </summary>
		public static readonly object TaskInstanceCallbackState = new Object();


		public WaitCallbackTask(WaitCallback callback) : this(null, callback, null)
		{
		}


		public WaitCallbackTask(WaitCallback callback, object state) : this(null, callback, state)
		{
		}
		

		public WaitCallbackTask(string description, WaitCallback callback, object state)
		{
			if( callback == null ) throw new ArgumentNullException("callback");

			this.description = description;
			this.callback = callback;
			this.state = state;
		}
		#endregion

		protected override void PerformExecute()
		{
			// Reference comparison against the sentinel; any other state, including null, is
			// passed through unchanged.
			if( state == TaskInstanceCallbackState ) {
				this.callback(this);
			}
			else {
				this.callback(this.state);
			}
		}

		public override string Description {
			get {
				return (this.description != null) ? description : base.Description;
			}
		}
	}
}
