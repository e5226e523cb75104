using System.Xml;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.FormServices
{
	///<summary>
	/// Handles generic application responses in a particular way.
	///</summary>
	public interface IFormResponseHandler
	{
		/// <summary>
		/// Acts on the response received after a form is submitted.
		/// </summary>
		void HandleResponse(FormInfo formInfo, XmlNode response);
	}
}
