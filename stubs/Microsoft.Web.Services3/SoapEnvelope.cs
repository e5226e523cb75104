// Stand-in for the WSE 3.0 library (Microsoft.Web.Services3): the SOAP envelope as an XML
// document, and the filters that WSE policies run over it.
using System.Xml;

namespace Microsoft.Web.Services3
{
	public class SoapEnvelope : XmlDocument
	{
		public SoapEnvelope()
		{
			PreserveWhitespace = true;
		}

		/// <summary>
		/// The soap:Header element, or null when the envelope has none.
		/// </summary>
		internal XmlElement Header
		{
			get { return Child("Header"); }
		}

		internal XmlElement Body
		{
			get { return Child("Body"); }
		}

		/// <summary>
		/// Returns the soap:Header element, adding it before the body when missing.
		/// </summary>
		internal XmlElement CreateHeader()
		{
			XmlElement header = Header;
			if (header == null)
			{
				XmlElement envelope = DocumentElement;
				header = CreateElement(envelope.Prefix, "Header", envelope.NamespaceURI);
				envelope.PrependChild(header);
			}
			return header;
		}

		private XmlElement Child(string localName)
		{
			XmlElement envelope = DocumentElement;
			if (envelope == null)
				return null;
			foreach (XmlNode node in envelope.ChildNodes)
			{
				if (node is XmlElement && node.LocalName == localName && node.NamespaceURI == envelope.NamespaceURI)
					return (XmlElement)node;
			}
			return null;
		}
	}

	public enum SoapFilterResult
	{
		Continue,
		Terminate
	}

	/// <summary>
	/// One step of a message pipeline, working on the envelope in place.
	/// </summary>
	public abstract class SoapFilter
	{
		public abstract SoapFilterResult ProcessMessage(SoapEnvelope envelope);
	}
}
