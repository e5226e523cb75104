namespace com.ixveLor.ApplicationUpdate.Configuration
{
	/// <summary>
	/// Represents a update method.
	/// </summary>
	public class UpdateMethod
	{
		/// <summary>
		/// The collections are created once and exposed without setters, so callers change their
		/// contents but never replace them.
		/// </summary>
		private string mName = string.Empty;
		private TaskCollection mPreconditions = new TaskCollection();
		private DownloadCollection mDownloads = new DownloadCollection();
		private TaskCollection mActivationTasks = new TaskCollection();

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return mName; }
			set
			{
				// A null name is stored as an empty string.
				if (value == null)
				{
					value = string.Empty;
				}
				mName = value;
			}
		}

		/// <summary>
		/// Gets the precondition tasks of this update method.
		/// </summary>
		public TaskCollection Preconditions
		{
			get { return mPreconditions; }
		}

		/// <summary>
		/// Gets the files this update method needs to download.
		/// </summary>
		public DownloadCollection Downloads
		{
			get { return mDownloads; }
		}

		/// <summary>
		/// Gets the activation tasks of this update method.
		/// </summary>
		public TaskCollection ActivationTasks
		{
			get { return mActivationTasks; }
		}
	}
}
