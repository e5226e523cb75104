namespace DorraBex.Offline.CaseTracking.Forms
{
	///<summary>
	///Modes available for the ProgressBarCaseTrack dialog
	///</summary>
	public enum ProgressBarModes
	{
		///<summary>
		///Progress bar for form submissions
		///</summary>
		FormSubmission,

		///<summary>
		///Progress bar for receiving responses
		///</summary>
		ReceiveResponses,

		///<summary>
		///Progress bar for casetrack applications requests
		///</summary>
		CaseTrackRequests,

		///<summary>
		/// Progress bar for Underwriter casetrack
		///</summary>
		CaseTrackUnderwriter,

		///<summary>
		/// Progress bar for archiving cases
		///</summary>
		Archiving,

		///<summary>
		/// Progress bar for restoring cases
		///</summary>
		Restoring
	}
}
