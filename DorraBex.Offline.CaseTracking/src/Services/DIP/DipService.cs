using System.Xml;
using DorraBex.Offline.CaseTracking.Decisions;
using DorraBex.RemoteServices.FormSubmission;

namespace DorraBex.Offline.CaseTracking.Services.DIP
{
	/// <summary>
	/// Sends decision in principle requests over the form submission web service.
	/// </summary>
	public class DipService : IDipService
	{
		public static IDipService GetDipService()
		{
			return new DipService();
		}

		/// <summary>
		/// An error reply is raised as the matching exception (see
		/// FormSubmissionService.CheckAndRaiseErrors). When the reply already holds the decision
		/// and a callback is given, the callback receives it.
		/// </summary>
		public DipResponse RequestDip(DipRequest dipRequest, DipResponseCallback responseCallback)
		{
			XmlNode reply = new FormSubmissionService().SubmitDip(dipRequest.Xml.OuterXml);

			XmlDocument document = reply as XmlDocument;
			if (document == null && reply != null)
			{
				document = new XmlDocument();
				document.AppendChild(document.ImportNode(reply, true));
			}

			if (document == null || document.DocumentElement == null)
			{
				throw new DipServiceException("The decision in principle service returned no reply.");
			}

			FormSubmissionService.CheckAndRaiseErrors(document);

			if (responseCallback != null)
			{
				XmlNode decision = document.DocumentElement.SelectSingleNode("descendant-or-self::Decision");
				if (decision != null)
				{
					responseCallback(new DipDecision(decision));
				}
			}

			return new DipResponse(document);
		}
	}
}
