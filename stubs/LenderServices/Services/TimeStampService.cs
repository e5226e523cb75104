// Stand-in for the lender's time-stamp service: the server's UTC time.
using System;
using System.Globalization;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("TimeStamp.asmx", "http://timestamp.webservice.raldaro.ixvelor.com")]
	public class TimeStampService : SoapService
	{
		[Operation("getUTCTime")]
		public XElement GetUtcTime(SoapRequest request)
		{
			return Response(request, E(request, "getUTCTimeReturn", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture)));
		}
	}
}
