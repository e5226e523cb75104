using System.Xml;

namespace DorraBex.Offline.CaseTracking.Services.DIP
{
	/// <summary>
	/// The service's acknowledgement of a decision in principle request; its first child is the
	/// response element, whose number attribute is the application number given to the case.
	/// </summary>
	public class DipResponse
	{
		public DipResponse(XmlDocument xml)
		{
			Xml = xml;
		}

		public XmlDocument Xml { get; private set; }
	}
}
