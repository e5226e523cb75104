namespace DorraBex.Offline.CaseTracking.FormServices
{
	///<summary>
	/// Status returned from operations that retrieve
	/// the state of requests that have been made.
	///</summary>
	public enum MessageStatus
	{
		/// <summary>
		/// Unknown is negative so that it stays apart from the real states.
		/// </summary>
		Unknown = -1,
		Processing = 0,
		Complete = 1		
	}
}
