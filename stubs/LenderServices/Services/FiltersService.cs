// Stand-in for the lender's version filter service (FiltersService.asmx): the filters in Data/Filters/filters.xml,
// each naming the oldest client version allowed for the actions (methods) it lists.
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("FiltersService.asmx", "http://version.filters.webservice.raldaro.ixvelor.com")]
	public class FiltersService : SoapService
	{
		[Operation("getFilters")]
		public XElement GetFilters(SoapRequest request)
		{
			XNamespace ns = request.Ns;
			XElement data = XElement.Load(Store.DataPath("Filters", "filters.xml"));
			return Response(request, E(request, "getFiltersReturn",
				new XElement(ns + "filters", data.Elements("filter").Select(f => new XElement(ns + "item",
					new XElement(ns + "filterType", (string)f.Attribute("type")),
					Items(ns, "formTypes", f, "formType"),
					new XElement(ns + "id", (int)f.Attribute("id")),
					Items(ns, "illustrationTypes", f, "illustrationType"),
					Items(ns, "methods", f, "method"),
					new XElement(ns + "minimumClientVersion", (string)f.Attribute("minimumClientVersion")),
					Items(ns, "services", f, "service"))))));
		}

		private static XElement Items(XNamespace ns, string name, XElement filter, string itemName)
		{
			return new XElement(ns + name, filter.Elements(itemName).Select(e => new XElement(ns + "item", e.Value)));
		}
	}
}
