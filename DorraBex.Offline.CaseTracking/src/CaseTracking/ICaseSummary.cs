using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
	///<summary>
	/// Summary of a "case" - the application reference,
	/// the applicant's name and the form/illustration.
	///</summary>
	public interface ICaseSummary
	{
		/// <summary>
		/// The reference the lender uses to identify the case.
		/// </summary>
		string ApplicationReference { get; }
		IFormIllustration FormIllustration { get; }
		string ApplicantName { get; }
	}
}
