// Stand-in for the lender's product service (ProductService.asmx): getExclusiveProducts answers the calling user's
// exclusive products from Data/Products/exclusive.xml: the scheme codes mapped to the user's routes (intermediary and
// route of the user directory) and those products, or "null" when the client's copy is as recent as the file's
// last_updated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("ProductService.asmx", "http://webservice.raldaro.ixvelor.com")]
	public class ProductService : SoapService
	{
		[Operation("getExclusiveProducts")]
		public XElement GetExclusiveProducts(SoapRequest request)
		{
			DirectoryUser user = Caller.Of(request, Store);
			DateTime held = DateTime.Parse(request.Value("lastUpdated"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			XElement exclusives = XDocument.Load(Store.DataPath("Products", "exclusive.xml")).Root;
			string lastUpdated = (string)exclusives.Attribute("last_updated");
			if (lastUpdated != null && DateTime.Parse(lastUpdated, CultureInfo.InvariantCulture) <= held)
				return Response(request, E(request, "getExclusiveProductsReturn", "null"));

			var routes = new HashSet<string>(user.Element.Elements("route").Select(r => (string)r.Attribute("intermediaryId") + "/" + (string)r.Attribute("routeId")));
			var mappings = new XElement("route_scheme_mappings");
			var codes = new HashSet<string>();
			foreach (XElement intermediary in exclusives.Elements("route_scheme_mappings").Elements("intermediary"))
			{
				XElement[] mine = intermediary.Elements("route").Where(r => routes.Contains((string)intermediary.Attribute("id") + "/" + (string)r.Attribute("id"))).ToArray();
				if (mine.Length == 0)
					continue;
				mappings.Add(new XElement("intermediary", intermediary.Attributes(), mine));
				codes.UnionWith(mine.SelectMany(r => r.Value.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries)));
			}
			var answer = new XElement("mortgage_product", exclusives.Attributes(), mappings);
			foreach (XElement group in exclusives.Elements("product_group"))
			{
				var types = group.Elements("product_type")
					.Select(type => new XElement("product_type", type.Elements().Where(e => e.Name != "product"),
						type.Elements("product").Where(p => codes.Contains((string)p.Element("scheme_code")))))
					.Where(type => type.Elements("product").Any()).ToArray();
				if (types.Length > 0)
					answer.Add(new XElement("product_group", group.Elements().Where(e => e.Name != "product_type"), types));
			}
			return Response(request, E(request, "getExclusiveProductsReturn", answer.ToString(SaveOptions.DisableFormatting)));
		}
	}
}
