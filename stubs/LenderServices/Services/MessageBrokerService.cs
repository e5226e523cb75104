// Stand-in for the lender's secure message broker (MessageBroker.asmx). Messages for a user are placed in the work
// folder, Messages/<user>/<message id>.xml (a kfi-notification: application-id, document-id, kfi-reference,
// time-stamp). receiveMessages answers a query ("query://<user>@<system>/KfiOfferPack?application=n:n") with that
// caller's messages for the applications it names; acknowledgeMessage moves a message to Messages/<user>/acknowledged/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("MessageBroker.asmx", "http://messagebroker.webservice.raldaro.ixvelor.com")]
	public class MessageBrokerService : SoapService
	{
		private static readonly Regex Query = new Regex(@"^query://(?<user>[^@/]+)@(?<system>[^/]*)/KfiOfferPack\?application=(?<applications>[0-9:]*)$");

		[Operation("receiveMessages")]
		public XElement ReceiveMessages(SoapRequest request)
		{
			var answers = new List<XElement>();
			foreach (XElement message in Descendants(request.Child("request"), "messages").SelectMany(m => m.Elements()))
			{
				string body = Encoding.ASCII.GetString(Convert.FromBase64String(Descendants(message, "body").First().Value));
				Match query = Query.Match(body);
				if (!query.Success)
					throw new SoapFault("The message broker does not understand the query " + body + ".", "soap:Client");
				string user = query.Groups["user"].Value;
				if (!string.Equals(Caller.NameOf(request, Store), user, StringComparison.OrdinalIgnoreCase))
					throw new SoapFault("A user may ask only for his own messages.", "soap:Client");
				var applications = new HashSet<int>(query.Groups["applications"].Value.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(n => int.Parse(n, CultureInfo.InvariantCulture)));
				DirectoryInfo folder = new DirectoryInfo(Path.Combine(Store.WorkFolder, "Messages", user));
				if (!folder.Exists || folder.FullName.Contains(".."))
					continue;
				foreach (FileInfo file in folder.GetFiles("*.xml").OrderBy(f => f.Name, StringComparer.Ordinal))
				{
					XElement notification = XElement.Load(file.FullName);
					if (!int.TryParse((string)notification.Element("application-id"), NumberStyles.None, CultureInfo.InvariantCulture, out int application)
						|| !applications.Contains(application))
						continue;
					answers.Add(E(request, "Message",
						E(request, "headers",
							Header(request, "message-id", Path.GetFileNameWithoutExtension(file.Name)),
							Header(request, "message-type", "KfiOffer")),
						E(request, "body", Convert.ToBase64String(Encoding.ASCII.GetBytes(notification.ToString(SaveOptions.DisableFormatting))))));
				}
			}
			return Response(request, E(request, "receiveMessagesReturn", E(request, "messages", answers)));
		}

		[Operation("acknowledgeMessage")]
		public XElement AcknowledgeMessage(SoapRequest request)
		{
			string user = Caller.NameOf(request, Store);
			string id = request.Value("messageId");
			string waiting = string.IsNullOrEmpty(id) || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || id.Contains("..") ? null
				: Path.Combine(Store.WorkFolder, "Messages", user, id + ".xml");
			if (waiting == null || !File.Exists(waiting))
				throw new SoapFault("There is no message " + id + " waiting for " + user + ".", "soap:Client");
			string acknowledged = Store.WorkPath("Messages", user, "acknowledged", id + ".xml");
			if (File.Exists(acknowledged))
				File.Delete(acknowledged);
			File.Move(waiting, acknowledged);
			return Response(request);
		}

		private static XElement Header(SoapRequest request, string name, string value)
		{
			return E(request, "MessageHeader", E(request, "headerName", name), E(request, "headerValues", E(request, "string", value)));
		}

		private static IEnumerable<XElement> Descendants(XElement element, string localName)
		{
			return element == null ? Enumerable.Empty<XElement>() : element.Elements().Where(e => e.Name.LocalName == localName);
		}
	}
}
