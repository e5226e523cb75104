using System;

namespace com.ixveLor.Tasks
{
	/// <summary>
	///		Represents the method that handles a change in task progress.
	/// </summary>
	public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

	/// <summary>
	///		Provides progress information on a task.
	/// </summary>
	/// <remarks>
	///		Progress information includes a textual description of the
	///		activity being undertaken and an estimation of the progress
	///		represented as a percentage.
	/// </remarks>
	public partial class ProgressChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets optional data, describing the current progress, associated with this event.
		/// </summary>
		/// <value>
		///		<para>
		///			This usually takes the form of a class object with a number
		///			of data members such as strings and integers.
		///		</para>
		///		<para>
		///			This parameter can be defined as anything; however, it is usual
		///			for tasks that report in the same way (i.e. have the same time of progress
		///			data object) to be grouped together. This allows the viewer of the results
		///			to inspect the made progress data.
		///		</para>
		///		<para>
		///			For example; if your task reports a count of memory tested, and a time taken,
		///			a fruitful progress data object to use may be;
		///		</para>
		///		<code>
		/// 	public class MemoryTestResult
		/// 	{
		/// 		public int AddressesTested;
		/// 		public TimeSpan TimeTaken;
		///			public int PercentageComplete;
		/// 	}
		///		</code>
		/// </value>
		public object Data
		{
			get
			{
				return this.state;
			}
		}
	}
}
