// Stand-in for the lender's product service (ProductService.asmx): getExclusiveProducts answers the calling user's
// exclusive products, Data/Products/Exclusive/<user name>.xml (a mortgage_product whose last_updated attribute says
// when it last changed), or "null" when the user has none or the client's copy is as recent.
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("ProductService.asmx", "http://webservice.raldaro.ixvelor.com")]
	public class ProductService : SoapService
	{
		[Operation("getExclusiveProducts")]
		public XElement GetExclusiveProducts(SoapRequest request)
		{
			DateTime held = DateTime.Parse(request.Value("lastUpdated"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			string user = Callers.UserName(request);
			string file = user == null ? null : Store.DataPath("Products", "Exclusive", user + ".xml");
			string answer = "null";
			if (file != null && File.Exists(file))
			{
				XDocument exclusives = XDocument.Load(file);
				string lastUpdated = (string)exclusives.Root.Attribute("last_updated");
				if (lastUpdated == null || DateTime.Parse(lastUpdated, CultureInfo.InvariantCulture) > held)
					answer = exclusives.Root.ToString(SaveOptions.DisableFormatting);
			}
			return Response(request, E(request, "getExclusiveProductsReturn", answer));
		}
	}
}
