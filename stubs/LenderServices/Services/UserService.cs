// Stand-in for the lender's user service: the calling user's details from the user directory.
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("User.asmx", "http://user.webservice.raldaro.ixvelor.com")]
	public partial class UserService : SoapService
	{
		/// <summary>The caller's role, permissions, IMPI registration, routes, subordinates, superior and personal details.</summary>
		[Operation("getUserInformation")]
		public XElement GetUserInformation(SoapRequest request)
		{
			DirectoryUser user = Caller.Of(request, Store);
			DirectoryUser superior = Users.Find(Store, user.Superior);
			XElement impi = user.Element.Element("impi");
			return Response(request, E(request, "getUserInformationReturn",
				E(request, "active", user.Active ? "true" : "false"),
				impi == null ? null : E(request, "impiInfo",
					E(request, "postCode", (string)impi.Attribute("postCode")),
					E(request, "registrationID", (string)impi.Attribute("registrationId"))),
				Items(request, "permissions", user.Permissions),
				E(request, "role", user.Role),
				E(request, "routes", user.Element.Elements("route").Select(route => E(request, "item",
					E(request, "directValPermission", (string)route.Attribute("directValPermission")),
					E(request, "fsaPermission", (string)route.Attribute("fsaPermission")),
					E(request, "insuranceFlag", (string)route.Attribute("insuranceFlag")),
					E(request, "intermediaryId", (string)route.Attribute("intermediaryId")),
					E(request, "name", (string)route.Attribute("name")),
					Items(request, "permissions", route.Elements("permission").Select(p => p.Value)),
					E(request, "routeId", (string)route.Attribute("routeId")),
					route.Attribute("startDate") == null ? null : E(request, "startDate", (string)route.Attribute("startDate") + "T00:00:00")))),
				E(request, "subordinates", Users.Subordinates(Store, user).Select(sub => E(request, "item",
					E(request, "active", sub.Active ? "true" : "false"),
					E(request, "emailAddress", sub.Field("emailAddress")),
					E(request, "forename", sub.Field("forename")),
					Items(request, "permissions", sub.Permissions),
					E(request, "surname", sub.Field("surname")),
					E(request, "type", sub.Role),
					E(request, "username", sub.Name)))),
				E(request, "superiors", superior == null ? null : E(request, "item",
					E(request, "forename", superior.Field("forename")),
					E(request, "registrationId", (string)superior.Element.Element("impi")?.Attribute("registrationId") ?? "0"),
					E(request, "surname", superior.Field("surname")),
					E(request, "type", superior.Role),
					E(request, "username", superior.Name))),
				E(request, "userInfo",
					E(request, "dateOfBirth", user.Field("dateOfBirth") + "T00:00:00"),
					E(request, "emailAddress", user.Field("emailAddress")),
					E(request, "forename", user.Field("forename")),
					E(request, "surname", user.Field("surname")),
					E(request, "title", user.Field("title")))));
		}

		private static XElement Items(SoapRequest request, string name, System.Collections.Generic.IEnumerable<string> values)
		{
			return E(request, name, values.Select(v => E(request, "item", v)));
		}
	}
}
