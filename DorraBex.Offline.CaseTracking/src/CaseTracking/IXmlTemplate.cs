/*
 * Internal contract for types that expose an XML template as an XmlDocument.
 */
using System.Xml;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
	internal interface IXmlTemplate
	{
		XmlDocument Document { get; }
	}
}
