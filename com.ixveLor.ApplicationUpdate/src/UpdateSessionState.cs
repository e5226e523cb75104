namespace com.ixveLor.ApplicationUpdate
{
	/// <summary>
	/// Determines the current state of an <see cref="UpdateSession"/>.
	/// </summary>
	public enum UpdateSessionState
	{
		/// <summary>
		/// Nothing happened yet, the client is choosing an update method.
		/// </summary>
		None = 0,

		/// <summary>
		/// Downloading the projects.
		/// </summary>
		Downloading = 1,

		/// <summary>
		/// Error during the download of the projects.
		/// </summary>
		DownloadError = 2,

		/// <summary>
		/// Downloads completed successfully.
		/// </summary>
		Downloaded = 3,

		/// <summary>
		/// Activating.
		/// </summary>
		Activating = 4,

		/// <summary>
		/// Encountered an error while activating.
		/// </summary>
		ActivationError = 5,

		/// <summary>
		/// The update session has been completed.
		/// </summary>
		Activated = 6
	}
}
