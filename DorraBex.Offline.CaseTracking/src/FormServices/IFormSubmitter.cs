using System.Xml;

namespace DorraBex.Offline.CaseTracking.FormServices
{
	///<summary>
	/// Coordinates the task of submitting a form (or illustration)
	/// to DorraBex and use polling when the submission
	/// is being processed remotely so that the result of the
	/// operation is ultimately provided as simply as possible.
	///</summary>
	public interface IFormSubmitter
	{
		///<summary>
		/// Requests submission of a form (or illustration) to DorraBex
		/// and polls as necessary until the response is available.
		/// Note that this doesn't necessarily mean the application is
		/// submitted successfully, it just means that a response was
		/// received.
		///</summary>
		XmlNode SubmitForm(FormInfo formInfo, FormSubmissionOptions options);

		/// <summary>
		/// Fetches the receipt for a message that was sent earlier, looked up by its message id.
		/// </summary>
		MessageReceipt GetMessageReceipt(string messageId);
	}
}
