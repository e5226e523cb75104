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
	public class ProgressChangedEventArgs : EventArgs
	{
		/// <summary>
		///		Creates a new <see cref="ProgressChangedEventArgs"/>.
		/// </summary>
		/// <param name="description">Description of the progress</param>
		/// <param name="percentageComplete">Percentage complete of the task (between 0 and 100)</param>
		public ProgressChangedEventArgs(string description, int percentageComplete) 
            : this(description, percentageComplete, null)
		{}	
        
        /// <summary>
        /// Values are stored as given. The percentage is not clamped, so values outside 0 to 100
        /// flow into the dialog's sums unchanged.
        /// </summary>
        public ProgressChangedEventArgs(string description, int percentageComplete, object testData)
		{
			this.description = description;
			this.percentageComplete = percentageComplete;
			this.data = testData;
		}

		private string description;
		private int percentageComplete;
		/// <summary>
		/// Exposed as Data and filled from the testData argument.
		/// </summary>
		private object data;


		/// <summary>
		///		Gets the description of the progress.
		/// </summary>
		/// <value>
		///		A <see cref="string"/> with which the progress can be described
		///		to the user. For example; <c>Memory Stress Test - Round 22</c>
		/// </value>
		public string Description
		{
			get
			{
				return this.description;
			}
		}

		/// <summary>
		///		Gets an estimate of the percentage complete.
		/// </summary>
		/// <value>
		///		A value that, when divided by 100 whilst treating them as integers,
		///		represents the estimated proportion of the task completed. For example;
		///		if <c>25</c> is returned, it can be inferred that approximately 25% of
		///		the task has been completed.
		/// </value>
		public int PercentageComplete
		{
			get
			{
				return this.percentageComplete;
			}
		}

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
				return this.data;
			}
		}
	}
}
