// Stand-in for the lender's user administration: registering a subordinate (User.addUser), a user's own details,
// e-mail choice and password (updateUserInformation, updateAbilities, changePassword, changePasswordAndPersonalInfo),
// a superior's management of its subordinates (updateSubordinateIsActive, updateAbilities,
// updateSubordinateEmailAddress, RegistrationService.RemoveExistingAdminFromUser), and the one-time-password ticket.
// Each is applied to the user directory (UserDirectory: the work folder's copy) and answered with the return codes
// the client reads (its RegistrationResult: 0 OK, 1 malformed request, 2 insufficient privileges, 3 IMPI mismatch,
// 4 user already exists, 5 user not found, 6 unexpected failure) or the PolicyCheckException fault.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	/// <summary>The return codes of the lender's user administration.</summary>
	public static class ReturnCode
	{
		public const int Ok = 0, MalformedRequest = 1, InsufficientPrivileges = 2, ImpiMismatch = 3, UserAlreadyExists = 4, UserNotFound = 5;
	}

	public partial class UserService
	{
		private const string UserNamespace = "http://user.webservice.raldaro.ixvelor.com";
		private const int MinimumPasswordLength = 8, MaximumPasswordLength = 32, MinimumAnswerLength = 2;

		/// <summary>The roles each role may register.</summary>
		private static readonly Dictionary<string, string[]> MayRegister = new Dictionary<string, string[]>
		{
			{ "BDM", new[] { "Supervisor" } },
			{ "Supervisor", new[] { "Supervisor", "Intermediary", "Administrator" } },
			{ "Intermediary", new[] { "Administrator" } },
		};

		/// <summary>
		/// Registers a subordinate of the caller: a new user with a user name made from the name and a one-time
		/// password, or (existingUserName) an administrator already registered, linked to the caller.
		/// </summary>
		[Operation("addUser")]
		public XElement AddUser(SoapRequest request)
		{
			DirectoryUser caller = Caller.Of(request, Store);
			XElement body = request.Child("request");
			string role = Text(body, "userRole");
			string existing = Text(body, "existingUserName");
			XElement info = Child(body, "userInfo");
			XElement impi = Child(body, "impiInfo");
			string[] abilities = Items(Child(body, "userAbilities"));

			if (role == null)
				return Registration(request, ReturnCode.MalformedRequest);
			if (!MayRegister.TryGetValue(caller.Role, out string[] allowed) || !allowed.Contains(role))
				return Registration(request, ReturnCode.InsufficientPrivileges);

			if (existing != null)
			{
				if (role != "Administrator")
					return Registration(request, ReturnCode.MalformedRequest);
				return UserDirectory.Change(Store, directory =>
				{
					XElement admin = UserDirectory.Find(directory, existing);
					if (admin == null || (string)admin.Element("role") != "Administrator")
						return Registration(request, ReturnCode.UserNotFound);
					if (string.Equals((string)admin.Attribute("superior"), caller.Name, StringComparison.OrdinalIgnoreCase))
						return Registration(request, ReturnCode.UserAlreadyExists);
					admin.SetAttributeValue("superior", caller.Name);
					return Registration(request, ReturnCode.Ok, (string)admin.Attribute("name"), null);
				});
			}

			string title = Text(info, "title"), forename = Text(info, "forename"), surname = Text(info, "surname");
			DateTime? dateOfBirth = Date(Text(info, "dateOfBirth"));
			bool needsImpi = role == "Intermediary" || (role == "Supervisor" && abilities.Contains("ViewCompanySubmittedCases"));
			if (title == null || forename == null || surname == null || dateOfBirth == null || (needsImpi && impi == null))
				return Registration(request, ReturnCode.MalformedRequest);

			// The firm's registration: the one the caller's firm holds (a BDM registers for any firm).
			XElement callerImpi = caller.Element.Element("impi");
			if (impi != null && callerImpi != null &&
				(Text(impi, "registrationID") != (string)callerImpi.Attribute("registrationId") ||
				 !SamePostCode(Text(impi, "postCode"), (string)callerImpi.Attribute("postCode"))))
				return Registration(request, ReturnCode.ImpiMismatch);

			return UserDirectory.Change(Store, directory =>
			{
				if (directory.Root.Elements("user").Any(u => string.Equals((string)u.Element("forename"), forename, StringComparison.OrdinalIgnoreCase) &&
					string.Equals((string)u.Element("surname"), surname, StringComparison.OrdinalIgnoreCase) &&
					(string)u.Element("dateOfBirth") == dateOfBirth.Value.ToString("yyyy-MM-dd")))
					return Registration(request, ReturnCode.UserAlreadyExists);

				string stem = (forename.Substring(0, 1) + new string(surname.Where(char.IsLetter).ToArray())).ToLowerInvariant();
				stem = stem.Substring(0, Math.Min(stem.Length, 16));
				string name = stem;
				for (int n = 2; UserDirectory.Find(directory, name) != null; n++)
					name = stem + n;
				string oneTimePassword = UserDirectory.RandomText(10);
				var user = new XElement("user", new XAttribute("name", name), new XAttribute("active", "true"),
					new XAttribute("superior", caller.Name), new XAttribute("oneTimePassword", "true"),
					new XElement("password", oneTimePassword),
					new XElement("role", role),
					new XElement("title", title),
					new XElement("forename", forename),
					new XElement("surname", surname),
					new XElement("dateOfBirth", dateOfBirth.Value.ToString("yyyy-MM-dd")),
					new XElement("emailAddress", Text(info, "emailAddress") ?? string.Empty),
					new XElement("userKey", UserDirectory.RandomText(32)),
					abilities.Select(a => new XElement("permission", a)),
					impi == null ? null : new XElement("impi", new XAttribute("postCode", Text(impi, "postCode") ?? string.Empty), new XAttribute("registrationId", Text(impi, "registrationID"))),
					// The firm's routes, an administrator's at the lowest FSA permission level.
					caller.Element.Elements("route").Select(r => new XElement(r.Name, r.Attributes().Select(a =>
						role == "Administrator" && a.Name == "fsaPermission" ? new XAttribute(a.Name, "Level0") : new XAttribute(a)))));
				directory.Root.Add(user);
				return Registration(request, ReturnCode.Ok, name, oneTimePassword);
			});
		}

		/// <summary>The caller's own title, names, date of birth and e-mail address.</summary>
		[Operation("updateUserInformation")]
		public XElement UpdateUserInformation(SoapRequest request)
		{
			DirectoryUser caller = Caller.Of(request, Store);
			XElement info = request.Child("updatedInfo");
			string title = Text(info, "title"), forename = Text(info, "forename"), surname = Text(info, "surname");
			DateTime? dateOfBirth = Date(Text(info, "dateOfBirth"));
			if (title == null || forename == null || surname == null || dateOfBirth == null)
				return Result(request, "updateUserInformationReturn", ReturnCode.MalformedRequest);
			UserDirectory.Change(Store, directory =>
			{
				XElement user = UserDirectory.Find(directory, caller.Name);
				user.SetElementValue("title", title);
				user.SetElementValue("forename", forename);
				user.SetElementValue("surname", surname);
				user.SetElementValue("dateOfBirth", dateOfBirth.Value.ToString("yyyy-MM-dd"));
				user.SetElementValue("emailAddress", Text(info, "emailAddress") ?? string.Empty);
				return 0;
			});
			return Result(request, "updateUserInformationReturn", ReturnCode.Ok);
		}

		/// <summary>
		/// The abilities (permissions) of the caller's subordinate, or of the caller when no subordinate is named: a
		/// user may change only its own e-mail choices.
		/// </summary>
		[Operation("updateAbilities")]
		public XElement UpdateAbilities(SoapRequest request)
		{
			DirectoryUser caller = Caller.Of(request, Store);
			string subordinate = Text(request.Body, "subordinate");
			string[] abilities = Items(request.Child("abilities"));
			int code = UserDirectory.Change(Store, directory =>
			{
				XElement target = subordinate == null ? UserDirectory.Find(directory, caller.Name) : UserDirectory.Find(directory, subordinate);
				if (target == null)
					return ReturnCode.UserNotFound;
				string[] held = target.Elements("permission").Select(p => p.Value).ToArray();
				if (subordinate == null || string.Equals((string)target.Attribute("name"), caller.Name, StringComparison.OrdinalIgnoreCase))
				{
					string[] emailChoices = { "ReceiveSubordinateCaseEmails", "ReceiveParentCaseEmails" };
					if (!new HashSet<string>(held.Except(emailChoices)).SetEquals(abilities.Except(emailChoices)))
						return ReturnCode.InsufficientPrivileges;
				}
				else if (!IsSuperiorOf(caller, target))
				{
					return ReturnCode.InsufficientPrivileges;
				}
				target.Elements("permission").Remove();
				target.Element("userKey").AddAfterSelf(abilities.Select(a => new XElement("permission", a)));
				return ReturnCode.Ok;
			});
			return Result(request, "updateAbilitiesReturn", code);
		}

		/// <summary>Enables or disables the caller's subordinate (a disabled user cannot sign in).</summary>
		[Operation("updateSubordinateIsActive")]
		public XElement UpdateSubordinateIsActive(SoapRequest request)
		{
			DirectoryUser caller = Caller.Of(request, Store);
			string subordinate = Text(request.Body, "subordinate");
			string isActive = Text(request.Body, "isActive");
			if (subordinate == null || (isActive != "true" && isActive != "false"))
				return Result(request, "updateSubordinateIsActiveReturn", ReturnCode.MalformedRequest);
			int code = UserDirectory.Change(Store, directory =>
			{
				XElement target = UserDirectory.Find(directory, subordinate);
				if (target == null)
					return ReturnCode.UserNotFound;
				if (!IsSuperiorOf(caller, target) || !caller.Permissions.Contains("EnableAdministrators"))
					return ReturnCode.InsufficientPrivileges;
				target.SetAttributeValue("active", isActive);
				return ReturnCode.Ok;
			});
			return Result(request, "updateSubordinateIsActiveReturn", code);
		}

		/// <summary>The e-mail address of the caller's subordinate.</summary>
		[Operation("updateSubordinateEmailAddress")]
		public XElement UpdateSubordinateEmailAddress(SoapRequest request)
		{
			DirectoryUser caller = Caller.Of(request, Store);
			string subordinate = Text(request.Body, "subordinate");
			string email = Text(request.Body, "emailAddress");
			if (subordinate == null || email == null || email.IndexOf('@') <= 0)
				return Result(request, "updateSubordinateEmailAddressReturn", ReturnCode.MalformedRequest);
			int code = UserDirectory.Change(Store, directory =>
			{
				XElement target = UserDirectory.Find(directory, subordinate);
				if (target == null)
					return ReturnCode.UserNotFound;
				if (!IsSuperiorOf(caller, target))
					return ReturnCode.InsufficientPrivileges;
				target.SetElementValue("emailAddress", email);
				return ReturnCode.Ok;
			});
			return Result(request, "updateSubordinateEmailAddressReturn", code);
		}

		/// <summary>The caller's new password; the lender's policy refuses one that fails it (PolicyCheckException).</summary>
		[Operation("changePassword")]
		public XElement ChangePassword(SoapRequest request)
		{
			DirectoryUser caller = Caller.Of(request, Store);
			string password = Text(request.Body, "password");
			CheckPassword(caller, password);
			SetCredentials(caller, password, null);
			return Response(request);
		}

		/// <summary>
		/// New password and memorable answers, from a user signed in with its one-time password (or signed in):
		/// the one-time password no longer works afterwards.
		/// </summary>
		[Operation("changePasswordAndPersonalInfo")]
		public XElement ChangePasswordAndPersonalInfo(SoapRequest request)
		{
			DirectoryUser caller = UserDirectory.CallerSettingCredentials(request, Store);
			string password = Text(request.Body, "password");
			var answers = (request.Child("personalInfo")?.Elements() ?? Enumerable.Empty<XElement>())
				.Select(item => new KeyValuePair<string, string>(Text(item, "question"), Text(item, "answer"))).ToList();
			CheckPassword(caller, password);
			if (answers.Count == 0 || answers.Any(a => a.Key == null || a.Value == null || a.Value.Length < MinimumAnswerLength))
				throw PolicyFault("Every memorable question needs an answer of at least " + MinimumAnswerLength + " characters.");
			if (answers.Any(a => string.Equals(a.Value, password, StringComparison.OrdinalIgnoreCase)))
				throw PolicyFault("The password must not be one of the memorable answers.");
			SetCredentials(caller, password, answers);
			return Response(request);
		}

		private void CheckPassword(DirectoryUser user, string password)
		{
			if (password == null || password.Length < MinimumPasswordLength || password.Length > MaximumPasswordLength)
				throw PolicyFault(string.Format("The password must be {0} to {1} characters long.", MinimumPasswordLength, MaximumPasswordLength));
			if (!password.Any(char.IsLetter) || !password.Any(char.IsDigit))
				throw PolicyFault("The password must hold both letters and digits.");
			if (string.Equals(password, user.Password, StringComparison.Ordinal))
				throw PolicyFault("The new password must not be the current password.");
			if (user.Answers.Values.Any(a => string.Equals(a, password, StringComparison.OrdinalIgnoreCase)))
				throw PolicyFault("The password must not be one of the memorable answers.");
		}

		private void SetCredentials(DirectoryUser caller, string password, IList<KeyValuePair<string, string>> answers)
		{
			UserDirectory.Change(Store, directory =>
			{
				XElement user = UserDirectory.Find(directory, caller.Name);
				user.SetElementValue("password", password);
				user.SetAttributeValue("oneTimePassword", null);
				if (answers != null)
				{
					user.Elements("answer").Remove();
					user.Element("password").AddAfterSelf(answers.Select(a => new XElement("answer", new XAttribute("question", a.Key), a.Value)));
				}
				return 0;
			});
		}

		private static bool IsSuperiorOf(DirectoryUser caller, XElement target)
		{
			return string.Equals((string)target.Attribute("superior"), caller.Name, StringComparison.OrdinalIgnoreCase);
		}

		private static SoapFault PolicyFault(string message)
		{
			XNamespace ns = UserNamespace;
			return new SoapFault(message, "soap:Client", new XElement(ns + "fault",
				new XElement(ns + "source", "PolicyCheckException"), new XElement(ns + "message", message)));
		}

		private static XElement Registration(SoapRequest request, int code, string userName = null, string oneTimePassword = null)
		{
			return Response(request, E(request, "addUserReturn",
				E(request, "oneTimePassword", oneTimePassword), E(request, "returnCode", code), E(request, "userName", userName)));
		}

		private static XElement Result(SoapRequest request, string name, int code)
		{
			return Response(request, E(request, name, code));
		}

		private static XElement Child(XElement parent, string name)
		{
			XElement child = parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);
			return child == null || (string)child.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) == "true" ? null : child;
		}

		/// <summary>The trimmed text of a child element; null when it is absent, nil or blank.</summary>
		private static string Text(XElement parent, string name)
		{
			string value = Child(parent, name)?.Value.Trim();
			return string.IsNullOrEmpty(value) ? null : value;
		}

		private static string[] Items(XElement array)
		{
			return array == null ? new string[0] : array.Elements().Select(e => e.Value.Trim()).Where(v => v.Length > 0).ToArray();
		}

		private static DateTime? Date(string value)
		{
			return value != null && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime date) ? date.Date : (DateTime?)null;
		}

		private static bool SamePostCode(string a, string b)
		{
			// The client sends the two halves joined by a dash ("LS1-4AB"); the directory writes "LS1 4AB".
			return string.Equals(new string((a ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()), new string((b ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()), StringComparison.OrdinalIgnoreCase);
		}
	}

	public partial class RegistrationService
	{
		/// <summary>
		/// Unlinks an administrator from its superior (userName, the caller): true when it was the caller's
		/// subordinate and is now no one's.
		/// </summary>
		[Operation("RemoveExistingAdminFromUser")]
		public XElement RemoveExistingAdminFromUser(SoapRequest request)
		{
			DirectoryUser caller = Caller.Of(request, Store);
			string userName = request.Value("userName"), adminUserName = request.Value("adminUserName");
			bool removed = string.Equals(userName, caller.Name, StringComparison.OrdinalIgnoreCase) && UserDirectory.Change(Store, directory =>
			{
				XElement admin = UserDirectory.Find(directory, adminUserName);
				if (admin == null || !string.Equals((string)admin.Attribute("superior"), caller.Name, StringComparison.OrdinalIgnoreCase))
					return false;
				admin.SetAttributeValue("superior", null);
				return true;
			});
			return Response(request, E(request, "RemoveExistingAdminFromUserResult", removed ? "true" : "false"));
		}
	}

	public partial class AuthenticationService
	{
		/// <summary>
		/// The ticket for a one-time password: flagged ChangeCredentials alone, so the client asks for a new
		/// password and memorable answers and sends them with it (changePasswordAndPersonalInfo); its session key
		/// is in the client data under the password's key, and it allows nothing else.
		/// </summary>
		private XElement OneTimePasswordTicket(SoapRequest request, XElement body, DirectoryUser user, byte[] key)
		{
			byte[] sessionKey = TicketCrypto.RandomKey();
			var ticket = new ServerTicket { User = user.Name, Flags = UserDirectory.ChangeCredentials, SessionKey = sessionKey, ExpiresUtc = DateTime.UtcNow + InitialLifetime };
			return Response(request, TicketElement(request, "getTicketGrantingTicketReturn", Value(body, "server"), UserDirectory.ChangeCredentials, ticket.ExpiresUtc,
				TicketCrypto.ClientTicketData(key, sessionKey, new Dictionary<string, string>()), ticket.Seal()));
		}
	}
}
