/*
 * Carries one progress report (description, percentage and an optional caller-supplied state
 * object), all set at construction and read-only afterwards.
 */
using System;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Provides data for the <see cref="TaskBase.ProgressChanged"/> event.
	/// </summary>
	public partial class ProgressChangedEventArgs : EventArgs
	{
		int percentageComplete;
		string description;
		object state;


		/// <summary>
		/// Defaults to an empty description, zero percent and a null state.
		/// </summary>
		public ProgressChangedEventArgs() : this(string.Empty, 0)
		{
		}
		

		public ProgressChangedEventArgs(string description, int percentageComplete) : this(description, percentageComplete, null)
		{
		}
	
		
		public ProgressChangedEventArgs(string description, int percentageComplete, object state)
		{
			this.description = description;
			// A null description becomes an empty string, so Description never returns null to
			// event handlers.
			if( this.description == null )
				this.description = string.Empty;
			this.percentageComplete = percentageComplete;
			this.state = state;
		}
		

		public string Description {
			get {
				return description;
			}
		}

		public int PercentageComplete {
			get {
				return percentageComplete;
			}
		}


		public object State {
			get {
				return state;
			}
		}
	}
}
