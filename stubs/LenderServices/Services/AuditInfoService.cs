// Stand-in for the lender's audit service (AuditInfo.asmx): keeps each audit log it is sent in the work folder,
// AuditLogs/<user>/<time>.xml, and answers <success entries="n"/> (the client deletes its copy only on that answer).
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("AuditInfo.asmx", "http://ixvelor.co.uk/webservices/raldaro")]
	public class AuditInfoService : SoapService
	{
		[Operation("AcceptAuditLog")]
		public XElement AcceptAuditLog(SoapRequest request)
		{
			string user = Caller.NameOf(request, Store);
			XElement log;
			try
			{
				log = XElement.Parse(request.Value("strAuditLogXml") ?? string.Empty);
			}
			catch (XmlException e)
			{
				throw new SoapFault("The audit log is not XML: " + e.Message, "soap:Client");
			}
			log.Save(Store.WorkPath("AuditLogs", user, DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmssfff", CultureInfo.InvariantCulture) + ".xml"));
			return Response(request, E(request, "AcceptAuditLogResult", new XElement("success", new XAttribute("entries", log.Elements().Count()))));
		}
	}
}
