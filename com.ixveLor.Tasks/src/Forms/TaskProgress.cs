/*
 * Immutable snapshot of a runner's combined status: a completion percentage plus success, failure
 * and aborted counts, all fixed by the constructor and exposed only through read-only properties.
 */
using System;
using System.Windows.Forms;

namespace com.ixveLor.Tasks.Forms
{
	/// <summary>
	/// Represents a summary of aggregated <see cref="TaskRunner"/> status.
	/// </summary>
	public class TaskProgress : System.ICloneable
	{
		int successCount;
		int failureCount;
		int abortedCount;
		int percentageComplete;
	
		/// <summary>
		/// Values are stored exactly as given, so the percentage is not clamped to 0–100 and the
		/// counts are not checked against each other.
		/// </summary>
		public TaskProgress(int percentageComplete, int successCount, int failureCount, int abortedCount)
		{
			this.percentageComplete = percentageComplete;
			this.successCount = successCount;
			this.failureCount = failureCount;
			this.abortedCount = abortedCount;
		}


		public int PercentageComplete {
			get {
				return percentageComplete;
			}
		}


		public int AbortedCount {
			get {
				return abortedCount;
			}
		}


		public int SuccessCount {
			get {
				return successCount;
			}
		}


		public int FailureCount {
			get {
				return failureCount;
			}
		}

		#region ICloneable Members

		/// <summary>
		/// Every field is an int set only in the constructor, so the copy is equal field for field
		/// and independent of this instance.
		/// </summary>
		public object Clone()
		{
			return new TaskProgress( percentageComplete, successCount, failureCount, abortedCount );
		}

		#endregion
	}
}
