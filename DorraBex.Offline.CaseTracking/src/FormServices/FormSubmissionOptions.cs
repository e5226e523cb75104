using System;

namespace DorraBex.Offline.CaseTracking.FormServices
{
	///<summary>
	/// Options passed to IFormSubmitter.SubmitForm when requests
	/// an application is submitted.
	///</summary>
	[Flags]
	public enum FormSubmissionOptions
	{
		/// <summary>
		/// Flag values must stay powers of two so that options can be combined.
		/// </summary>
		None = 0,
		
		///<summary>
		/// When the form being submitted is a DIP, allows material changes
		/// to be written to CCF for other formtypes (e.g.AIP).
		///</summary>
		ProcessMaterialChanges = 1
	}
}
