// Stand-in for the lender's sign-in service: the ticket-granting ticket for a password (or a set of memorable
// answers), then the session ticket once the client has opened the first with the memorable answer asked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("Authentication.asmx", "http://authentication.webservice.raldaro.ixvelor.com")]
	public partial class AuthenticationService : SoapService
	{
		private const string Namespace = "http://authentication.webservice.raldaro.ixvelor.com";
		private const string PasswordMoniker = "RALDARO.PasswordCredentials";
		private const string PersonalInfoMoniker = "RALDARO.PersonalInfoCredentials";
		private const string Sha = "Sha";

		/// <summary>How long a ticket-granting ticket holds (the answer must follow within it).</summary>
		public static readonly TimeSpan InitialLifetime = TimeSpan.FromMinutes(30);

		/// <summary>How long a session holds: a working day and more, so no call of a session outlives it.</summary>
		public static readonly TimeSpan SessionLifetime = TimeSpan.FromHours(24);

		/// <summary>
		/// The password step: the authenticators must open with the key of the user's credentials (the password, or
		/// for the forgotten-password path the memorable answers the moniker names). The reply's client data, under
		/// the same key, names one memorable question (P2_CRED) and holds the session key and the user's name
		/// (P2_AUTH) encrypted with the key of that question's answer.
		/// </summary>
		[Operation("getTicketGrantingTicket")]
		public XElement GetTicketGrantingTicket(SoapRequest request)
		{
			ServerTicket.LoadKey(Store);
			XElement body = request.Child("request");
			string client = Value(body, "client");
			string[] moniker = (Value(body, "credentialsMoniker") ?? string.Empty).Split(':');
			DirectoryUser user = Users.Find(Store, client);

			if (moniker.Length < 2 || moniker[1] != Sha || (moniker[0] != PasswordMoniker && moniker[0] != PersonalInfoMoniker))
				throw Fault("LoginSystemException", "Unsupported credentials " + string.Join(":", moniker) + ".", 0, "soap:Client");
			if (user == null)
				throw Fault("FailedLoginException", "The user name or password is not correct.", 0);

			byte[] key;
			if (moniker[0] == PasswordMoniker)
			{
				key = TicketCrypto.PasswordKey(user.Password);
			}
			else
			{
				IDictionary<string, string> answers = user.Answers;
				string[] questions = moniker.Skip(2).ToArray();
				if (questions.Length == 0 || questions.Any(q => !answers.ContainsKey(q)))
					throw Fault("FailedLoginException", "The memorable information is not correct.", 0);
				key = TicketCrypto.PersonalInfoKey(questions.Select(q => new KeyValuePair<string, string>(q, answers[q])));
			}
			Authenticate(key, Bytes(body, "authenticators"), moniker[0] == PasswordMoniker ? "The user name or password is not correct." : "The memorable information is not correct.");
			if (!user.Active)
				throw Fault("IllegalAccountStateException", "The account is not active.", 0x0002);
			if (moniker[0] == PasswordMoniker && UserDirectory.HoldsOneTimePassword(user))
				return OneTimePasswordTicket(request, body, user, key);

			// The memorable question asked next: one of the user's answers, at random.
			string[] known = user.Answers.Keys.OrderBy(q => q, StringComparer.Ordinal).ToArray();
			string question = known[RandomIndex(known.Length)];
			byte[] answerKey = TicketCrypto.PersonalInfoKey(new[] { new KeyValuePair<string, string>(question, user.Answers[question]) });

			byte[] sessionKey = TicketCrypto.RandomKey();
			var ticket = new ServerTicket { User = user.Name, Flags = ServerTicket.Initial, SessionKey = sessionKey, ExpiresUtc = DateTime.UtcNow + InitialLifetime };
			var properties = new Dictionary<string, string>
			{
				{ "P2_CRED", string.Join(":", PersonalInfoMoniker, Sha, question) },
				{ "P2_AUTH", Convert.ToBase64String(TicketCrypto.Encrypt(answerKey, System.Text.Encoding.UTF8.GetBytes(client))) },
			};
			return Response(request, TicketElement(request, "getTicketGrantingTicketReturn", Value(body, "server"), ServerTicket.Initial, ticket.ExpiresUtc,
				TicketCrypto.ClientTicketData(key, TicketCrypto.Encrypt(answerKey, sessionKey), properties), ticket.Seal()));
		}

		/// <summary>
		/// The answer step: the client proves it opened the session key (its authenticators, a time stamp and its
		/// name, are encrypted with it). The session ticket's client data, under that key, holds a new session key
		/// for the session's calls and the properties the client keeps: the user's key for local data and the
		/// credentials (Sha format) it stores for signing in offline.
		/// </summary>
		[Operation("getSessionTicket")]
		public XElement GetSessionTicket(SoapRequest request)
		{
			ServerTicket.LoadKey(Store);
			XElement body = request.Child("request");
			string client = Value(body, "client");
			ServerTicket initial = ServerTicket.Open(Bytes(body, "serverTicket"));
			if (initial == null || initial.Flags != ServerTicket.Initial)
				throw Fault("LoginSystemException", "The server ticket is not a ticket-granting ticket of this server.", 0, "soap:Client");
			if (initial.ExpiresUtc < DateTime.UtcNow)
				throw Fault("FailedLoginException", "The sign-in has expired; sign in again.", 0);
			DirectoryUser user = Users.Find(Store, initial.User);
			if (user == null || !string.Equals(user.Name, Users.Find(Store, client)?.Name, StringComparison.Ordinal))
				throw Fault("FailedLoginException", "The ticket is not this user's.", 0);
			if (!user.Active)
				throw Fault("IllegalAccountStateException", "The account is not active.", 0x0002);

			List<Authenticator> authenticators = Authenticate(initial.SessionKey, Bytes(body, "authenticators"), "The ticket's key was not proven.");
			if (!authenticators.Any(a => a.Moniker == "USER" && a.Value == client))
				throw Fault("FailedLoginException", "The authenticators do not name the user.", 0);

			byte[] sessionKey = TicketCrypto.RandomKey();
			var session = new ServerTicket { User = user.Name, Flags = ServerTicket.Session, SessionKey = sessionKey, ExpiresUtc = DateTime.UtcNow + SessionLifetime };
			var properties = new Dictionary<string, string>
			{
				{ "RALDARO.UserSpecificKey:PlainText", user.UserKey },
				{ PasswordMoniker + ":" + Sha, TicketCrypto.Sha(user.Password) },
			};
			foreach (var answer in user.Answers)
				properties.Add(string.Join(":", PersonalInfoMoniker, Sha, answer.Key), TicketCrypto.Sha(answer.Value));
			return Response(request, TicketElement(request, "getSessionTicketReturn", Value(body, "server"), ServerTicket.Session, session.ExpiresUtc,
				TicketCrypto.ClientTicketData(initial.SessionKey, sessionKey, properties), session.Seal()));
		}

		private static List<Authenticator> Authenticate(byte[] key, byte[] encrypted, string refusal)
		{
			try
			{
				return Caller.CheckTimeStamp(key, encrypted);
			}
			catch (SoapFault e)
			{
				Console.WriteLine("  refused: " + e.Message);
				throw Fault("FailedLoginException", refusal, 0);
			}
		}

		private static XElement TicketElement(SoapRequest request, string name, string server, int flags, DateTime expiresUtc, byte[] clientData, byte[] serverTicket)
		{
			return E(request, name,
				E(request, "clientData", Convert.ToBase64String(clientData)),
				E(request, "expires", expiresUtc.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'")),
				E(request, "flags", flags),
				E(request, "server", string.IsNullOrEmpty(server) ? "SERVER:RALDARO\\RALDARO" : server),
				E(request, "serverTicket", Convert.ToBase64String(serverTicket)));
		}

		/// <summary>The fault detail AuthenticationHandler reads: source, message and account state.</summary>
		private static SoapFault Fault(string source, string message, int accountState, string code = "soap:Server")
		{
			XNamespace ns = Namespace;
			return new SoapFault(message, code, new XElement(ns + "fault",
				new XElement(ns + "source", source), new XElement(ns + "message", message), new XElement(ns + "accountState", accountState)));
		}

		private static string Value(XElement parent, string name)
		{
			XElement element = parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);
			return element == null || (string)element.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) == "true" ? null : element.Value;
		}

		private static byte[] Bytes(XElement parent, string name)
		{
			string value = Value(parent, name);
			try
			{
				return value == null ? new byte[0] : Convert.FromBase64String(value);
			}
			catch (FormatException)
			{
				throw Fault("LoginSystemException", "The " + name + " are not base64.", 0, "soap:Client");
			}
		}

		private static int RandomIndex(int count)
		{
			byte[] b = new byte[4];
			using (var random = RandomNumberGenerator.Create())
				random.GetBytes(b);
			return (int)(BitConverter.ToUInt32(b, 0) % (uint)count);
		}
	}
}
