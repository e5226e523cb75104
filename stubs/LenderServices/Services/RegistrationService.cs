// Stand-in for the lender's registration service: the system parameters (Data/SystemParameters).
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("RegistrationService.asmx", "http://ixvelor.co.uk/webservices/raldaro")]
	public partial class RegistrationService : SoapService
	{
		/// <summary>The client's date format for LastUpdated and lastDownloaded.</summary>
		private const string StampFormat = "ddMMyyyy HH:mm:ss";

		/// <summary>
		/// The whole set of system parameters, for a signed-in caller: the client replaces its stored set with the
		/// reply, so it carries every parameter; LastUpdated is the latest change, which the client sends back as
		/// lastDownloaded next time. The set is the same whatever that date; it must be one the client wrote.
		/// </summary>
		[Operation("GetSystemParameters")]
		public XElement GetSystemParameters(SoapRequest request)
		{
			Caller.Of(request, Store);
			string lastDownloaded = request.Value("lastDownloaded");
			if (!DateTime.TryParseExact(lastDownloaded, StampFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime _))
				throw new SoapFault("lastDownloaded is not a date of the form " + StampFormat + ".", "soap:Client");

			XElement data = XDocument.Load(Store.DataPath("SystemParameters", "system_parameters.xml")).Root;
			var parameters = data.Elements("param").ToList();
			DateTime latest = parameters.Select(p => DateTime.ParseExact((string)p.Attribute("changed"), "yyyy-MM-dd", CultureInfo.InvariantCulture)).DefaultIfEmpty(DateTime.MinValue).Max();
			var reply = new XElement("system_parameters",
				new XAttribute("LastUpdated", latest.ToString(StampFormat, CultureInfo.InvariantCulture)),
				new XElement("Count", parameters.Count),
				parameters.Select(p => new XElement("param",
					new XAttribute("raldaro_parameter_code", (string)p.Attribute("raldaro_parameter_code")),
					new XAttribute("value", (string)p.Attribute("value")))));
			return Response(request, E(request, "GetSystemParametersResult", reply.ToString(SaveOptions.DisableFormatting)));
		}
	}
}
