namespace DorraBex.Offline.CaseTracking.Forms
{
	///<summary>
	/// The action to take when requesting
	/// a case be archived or restored
	///</summary>
	public enum ArchiveAction
	{
		///<summary>
		/// The caseto be Archived
		///</summary>
		Archive = 0,
		
		///<summary>
		/// The caseto be Restored
		///</summary>
		Restore = 1
	}
}
