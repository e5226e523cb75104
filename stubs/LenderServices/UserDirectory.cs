// Stand-in for the lender's user directory as it changes: registrations, changed details, passwords and rights are
// written to a copy of Data/Users/users.xml under the work folder, which is read in its place from then on (the
// committed data is never written). Also the one-time-password sign-in: a user the lender has just registered
// holds a one-time password, which gets a ticket that allows nothing but setting new credentials.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace LenderServices
{
	public static class UserDirectory
	{
		/// <summary>The flag of a ticket that only lets its user set new credentials (the client's TicketFlags.ChangeCredentials).</summary>
		public const int ChangeCredentials = 0x04;

		private static readonly object Lock = new object();

		private static string WorkCopy(Store store)
		{
			return Path.Combine(store.WorkFolder, "Users", "users.xml");
		}

		/// <summary>The directory: the work folder's changed copy when there is one, else the committed data.</summary>
		public static XDocument Load(Store store)
		{
			lock (Lock)
			{
				string changed = WorkCopy(store);
				return XDocument.Load(File.Exists(changed) ? changed : store.DataPath("Users", "users.xml"));
			}
		}

		/// <summary>Applies a change to the directory and keeps the result in the work folder's copy.</summary>
		public static T Change<T>(Store store, Func<XDocument, T> change)
		{
			lock (Lock)
			{
				XDocument directory = Load(store);
				T result = change(directory);
				directory.Save(store.WorkPath("Users", "users.xml"));
				return result;
			}
		}

		/// <summary>The user element of this name (or "USER:RALDARO\name" identity) in a loaded directory, or null.</summary>
		public static XElement Find(XDocument directory, string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			name = name.Substring(name.LastIndexOf('\\') + 1);
			return directory.Root.Elements("user").FirstOrDefault(u => string.Equals((string)u.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
		}

		public static bool HoldsOneTimePassword(DirectoryUser user)
		{
			return (bool?)user.Element.Attribute("oneTimePassword") ?? false;
		}

		/// <summary>Random lower-case letters and digits (the login page lower-cases what is typed).</summary>
		public static string RandomText(int length)
		{
			const string characters = "abcdefghjkmnpqrstuvwxyz23456789";
			byte[] bytes = new byte[length];
			using (var random = RandomNumberGenerator.Create())
				random.GetBytes(bytes);
			var text = new StringBuilder();
			foreach (byte b in bytes)
				text.Append(characters[b % characters.Length]);
			return text.ToString();
		}

		/// <summary>
		/// The caller of a request that may also come from a user signed in with a one-time password: the session
		/// ticket's user as <see cref="Caller.Of"/> finds it, or the user of a change-credentials ticket (the
		/// NrSecurityToken in the wsse:Security header, checked as Caller.Of checks a session ticket).
		/// </summary>
		public static DirectoryUser CallerSettingCredentials(SoapRequest request, Store store)
		{
			ServerTicket.LoadKey(store);
			XElement binary = request.Header?.Descendants().FirstOrDefault(e => e.Name.LocalName == "BinarySecurityToken" && (string)e.Attribute("ValueType") == Caller.NrSecurityTokenType);
			if (binary == null)
				return Caller.Of(request, store);
			ServerTicket ticket;
			byte[] authenticators;
			try
			{
				var reader = new InteropReader(new MemoryStream(Convert.FromBase64String(binary.Value.Trim())));
				reader.ReadUtf();
				ticket = ServerTicket.Open(reader.ReadBytes());
				authenticators = reader.ReadBytes();
			}
			catch (Exception e) when (e is InvalidDataException || e is FormatException)
			{
				throw new SoapFault("The security token is malformed.", "soap:Client");
			}
			if (ticket == null || ticket.Flags != ChangeCredentials)
				return Caller.Of(request, store);
			if (ticket.ExpiresUtc < DateTime.UtcNow)
				throw new SoapFault("The ticket has expired.", "soap:Client");
			Caller.CheckTimeStamp(ticket.SessionKey, authenticators);
			DirectoryUser user = Users.Find(store, ticket.User);
			if (user == null || !user.Active || !HoldsOneTimePassword(user))
				throw new SoapFault("The ticket's user has no one-time password to replace.", "soap:Client");
			return user;
		}
	}
}
