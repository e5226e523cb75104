namespace DorraBex.Offline.CaseTracking.Decisions
{
	///<summary>
	/// Represents the result of a DecisionChecker.CheckDecisions operation.
	/// This encompasses the main services provided by Decision Checking.
	///</summary>
	public enum DecisionCheckResult
	{
		/// <summary>
		/// The decision has been retrieved and determined to be valid,
		/// although no updates were required.
		/// </summary>
		Ok,

		/// <summary>
		/// The decision has been retrieved and determined to be valid
		/// and ready for acceptance, but this determination involved
		/// making some updates to the decision record such as the
		/// XML contents or the modelInUse.
		/// </summary>
		OkUpdatesApplied,

		/// <summary>
		/// The decision structure is not valid (perhaps because it uses
		/// a structure preceding this software version).
		/// </summary>
		Invalid,

		/// <summary>
		/// The decision has been retrieved and it indicates that the
		/// case has been cancelled.
		/// </summary>
		Cancelled,

		/// <summary>
		/// The case has been retrieved, but no DIP is present within
		/// the expected self-consistent state.
		/// </summary>
		DipNotFound
	}
}
