namespace DorraBex.Offline.CaseTracking.Forms
{
	///<summary>
	/// Defines the mode that the property root form's toolbar
	/// can have at any given time.
	///</summary>
	public enum PropertyFormMode
	{
		/// <summary>
		/// None means no toolbar mode is set.
		/// </summary>
		None,
		DIPDetails,
		DIPPrepop,
		FAFDetails,
		Archived
	}
}
