// Stand-in for the lender's user directory (Data/Users/users.xml) and for how its services know who calls:
// the session ticket in the NrSecurityToken that the client sends in the wsse:Security header (WSE services)
// or in the Password of the AuthHeader (the other services).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LenderServices
{
	/// <summary>One user of the directory, as its file holds it.</summary>
	public sealed class DirectoryUser
	{
		public XElement Element { get; private set; }

		public DirectoryUser(XElement element)
		{
			Element = element;
		}

		public string Name => (string)Element.Attribute("name");
		public string Password => (string)Element.Element("password");
		public bool Active => (bool?)Element.Attribute("active") ?? true;
		public string Role => (string)Element.Element("role");
		public string Superior => (string)Element.Attribute("superior");
		public string UserKey => (string)Element.Element("userKey");

		/// <summary>The memorable answers by question (Q001, Q002, Q003).</summary>
		public IDictionary<string, string> Answers =>
			Element.Elements("answer").ToDictionary(a => (string)a.Attribute("question"), a => a.Value);

		public string Field(string name) => (string)Element.Element(name);

		public IEnumerable<string> Permissions => Element.Elements("permission").Select(p => p.Value);
	}

	/// <summary>The user directory: read from its file at each call, so an edit of the file counts at once.</summary>
	public static class Users
	{
		public static IList<DirectoryUser> All(Store store)
		{
			return UserDirectory.Load(store).Root.Elements("user").Select(e => new DirectoryUser(e)).ToList();
		}

		/// <summary>The user of this name (case does not count; a "USER:RALDARO\name" identity name is accepted), or null.</summary>
		public static DirectoryUser Find(Store store, string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			name = name.Substring(name.LastIndexOf('\\') + 1);
			return All(store).FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public static IEnumerable<DirectoryUser> Subordinates(Store store, DirectoryUser user)
		{
			return All(store).Where(u => string.Equals(u.Superior, user.Name, StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>Who calls: the user of the session ticket the request carries, checked as the lender checks it.</summary>
	public static class Caller
	{
		public const string NrSecurityTokenType = "http://www.ixvelor.com/NrSecurityToken/2007/03";

		/// <summary>How far a request's time stamp may be from the stand-in's clock.</summary>
		public static readonly TimeSpan ClockTolerance = TimeSpan.FromMinutes(10);

		/// <summary>
		/// The calling user's directory entry. The token is taken from the wsse:BinarySecurityToken of the
		/// NrSecurityToken type, else from the AuthHeader's Password (whose UserName must be the ticket's user).
		/// A request without a valid, unexpired session ticket is refused with a client fault.
		/// </summary>
		public static DirectoryUser Of(SoapRequest request, Store store)
		{
			ServerTicket.LoadKey(store);
			XElement binary = request.Header?.Descendants().FirstOrDefault(e => e.Name.LocalName == "BinarySecurityToken" && (string)e.Attribute("ValueType") == NrSecurityTokenType);
			XElement authHeader = request.HeaderElement("AuthHeader");
			string token = binary?.Value ?? authHeader?.Elements().FirstOrDefault(e => e.Name.LocalName == "Password")?.Value;
			if (string.IsNullOrEmpty(token))
				throw new SoapFault("The request carries no security token.", "soap:Client");

			ServerTicket ticket = OpenToken(Convert.FromBase64String(token.Trim()));
			if (authHeader != null && binary == null)
			{
				string claimed = authHeader.Elements().FirstOrDefault(e => e.Name.LocalName == "UserName")?.Value;
				if (!string.Equals(claimed, ticket.User, StringComparison.OrdinalIgnoreCase))
					throw new SoapFault("The AuthHeader's user is not the ticket's user.", "soap:Client");
			}
			DirectoryUser user = Users.Find(store, ticket.User);
			if (user == null || !user.Active)
				throw new SoapFault("The ticket's user is not an active user.", "soap:Client");
			return user;
		}

		/// <summary>The calling user's name (see <see cref="Of"/>).</summary>
		public static string NameOf(SoapRequest request, Store store)
		{
			return Of(request, store).Name;
		}

		/// <summary>
		/// The NrSecurityToken's raw data: the server's name, the server ticket, and the TIMESTAMP authenticator
		/// encrypted with the session key.
		/// </summary>
		private static ServerTicket OpenToken(byte[] rawData)
		{
			ServerTicket ticket;
			byte[] authenticators;
			try
			{
				var reader = new InteropReader(new MemoryStream(rawData));
				reader.ReadUtf();
				ticket = ServerTicket.Open(reader.ReadBytes());
				authenticators = reader.ReadBytes();
			}
			catch (InvalidDataException)
			{
				throw new SoapFault("The security token is malformed.", "soap:Client");
			}
			if (ticket == null || (ticket.Flags & ServerTicket.Session) == 0)
				throw new SoapFault("The security token holds no session ticket of this server.", "soap:Client");
			if (ticket.ExpiresUtc < DateTime.UtcNow)
				throw new SoapFault("The session ticket has expired.", "soap:Client");
			CheckTimeStamp(ticket.SessionKey, authenticators);
			return ticket;
		}

		/// <summary>The authenticators must open with the session key and hold a time stamp within the tolerance.</summary>
		public static List<Authenticator> CheckTimeStamp(byte[] key, byte[] encrypted)
		{
			List<Authenticator> authenticators;
			try
			{
				authenticators = TicketCrypto.DecryptAuthenticators(key, encrypted);
			}
			catch (Exception e) when (e is InvalidDataException || e is System.Security.Cryptography.CryptographicException || e is FormatException || e is ArgumentException)
			{
				throw new SoapFault("The authenticators do not open with the ticket's key.", "soap:Client");
			}
			Authenticator stamp = authenticators.FirstOrDefault(a => a.Moniker == "TIMESTAMP");
			if (stamp == null || (stamp.Time - DateTime.UtcNow).Duration() > ClockTolerance)
				throw new SoapFault("The request's time stamp (" + stamp?.Value + ") is missing or too far from the server's time.", "soap:Client");
			return authenticators;
		}
	}
}
