namespace com.ixveLor.ApplicationUpdate
{
	/// <summary>
	/// Represents the detail level of update logging.
	/// </summary>
	public enum UpdateLogDetailLevel
	{
		/// <summary>
		/// Basic update logging.
		/// </summary>
		Basic = 0,

		/// <summary>
		/// Verbose update logging.
		/// </summary>
		Verbose = 1
	}
}
