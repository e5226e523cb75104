using System.Xml;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.CaseTracking.Services.DIP
{
	/// <summary>
	/// A decision in principle request: the form payload and the kind of mortgage it is for.
	/// </summary>
	public class DipRequest
	{
		public DipRequest(IllustrationType illustrationType)
		{
			IllustrationType = illustrationType;
		}

		public IllustrationType IllustrationType { get; private set; }

		public XmlDocument Xml { get; set; }
	}
}
