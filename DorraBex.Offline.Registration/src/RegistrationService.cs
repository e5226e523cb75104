using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Registration.Core;
using DorraBex.Registration.Core.Mapping;
using DorraBex.Registration.Core.Requests;
using DorraBex.Shared.Encryption;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Events;
using DorraBex.Utilities.Logging;
using DorraBex.Security;
using UserInfo = DorraBex.Registration.Core.UserInfo;
using IWsUserService = DorraBex.Registration.Core.WsUserService.IWsUserService;
using WsUserService = DorraBex.Registration.Core.WsUserService;

namespace DorraBex.Offline.Registration
{
	/// <summary>
	/// Provides an offline implementation of registration services.
	/// </summary>
	public class RegistrationService : IRegistrationService
	{
		/// <summary>
		/// Defines the file extension used to store user information.
		/// </summary>
		private const string FILE_EXTENSION = "per";

		/// <summary>
		/// Employed to help in serialising user information for offline storage
		/// by masking the runtime types at descrialise time. This casting is very
		/// expensive for large collections (i.e. Intermediaries).
		/// </summary>
		[XmlRoot("UserInformation")]
		public class UserInfoSerialisationWrapper
		{
			/// <summary>
			/// Masqueraded as BDMInfo - only set when appropriate.
			/// </summary>
			private BDMInfo bdm;

			/// <summary>
			/// Masqueraded as AdministratorInfo - only set when appropriate.
			/// </summary>
			private AdministratorInfo administrator;

			/// <summary>
			/// Masqueraded as IntermediaryInfo - only set when appropraite.
			/// </summary>
			private IntermediaryInfo intermediary;

			/// <summary>
			/// Masqueraded as SupervisorInfo - only set when appropriate.
			/// </summary>
			private SupervisorInfo supervisor;

			/// <summary>
			/// Default constructor required for serialisation.
			/// </summary>
			public UserInfoSerialisationWrapper()
			{
			}

			/// <summary>
			/// Default constructor required to create an instance of this
			/// masquerading class for serialisation purposes.
			/// </summary>
			/// <param name="innerUser"></param>
			public UserInfoSerialisationWrapper(UserInfo innerUser)
			{
				// Exact type match, not IsAssignableFrom, so only the field of the runtime type is
				// set and at most one wrapper field is populated. A subclass of one of these four
				// types matches none of them, and it then round-trips as null.
				if (typeof(SupervisorInfo).Equals(innerUser.GetType()))
				{
					supervisor = innerUser as SupervisorInfo;
				}
				if (typeof(IntermediaryInfo).Equals(innerUser.GetType()))
				{
					intermediary = innerUser as IntermediaryInfo;
				}
				if (typeof(AdministratorInfo).Equals(innerUser.GetType()))
				{
					administrator = innerUser as AdministratorInfo;
				}
				if (typeof(BDMInfo).Equals(innerUser.GetType()))
				{
					bdm = innerUser as BDMInfo;
				}
			}

			/// <summary>
			/// Provides a means of accessing the underlying type that this masquerading class
			/// represents, regardless of actual role type.
			/// This is the field to access after calling deserialise in order to avoid the aforementioned
			/// casting issue.
			/// </summary>
			public UserInfo WrappedItem
			{
				// Checked in a fixed order, Administrator, BDM, Intermediary, Supervisor. The
				// constructor sets at most one field, so the order only matters when the XML holds
				// more than one element. If none is present this returns null and LoadFromDisk
				// yields null.
				get
				{
					if (Administrator != null)
					{
						return Administrator;
					}

					if (BDM != null)
					{
						return BDM;
					}

					if (Intermediary != null)
					{
						return Intermediary;
					}

					if (Supervisor != null)
					{
						return Supervisor;
					}

					return null;
				}
			}

			/// <summary>
			/// Provides read/write access to a reference to a BDMInfo info class.
			/// </summary>
			public BDMInfo BDM
			{
				get { return bdm; }
				set { bdm = value; }
			}

			/// <summary>
			/// Provides read/write access to a reference to an AdministratorInfo info class.
			/// </summary>
			public AdministratorInfo Administrator
			{
				get { return administrator; }
				set { administrator = value; }
			}

			/// <summary>
			/// Provides read/write access to a reference to an IntermediaryInfo info class.
			/// </summary>
			public IntermediaryInfo Intermediary
			{
				get { return intermediary; }
				set { intermediary = value; }
			}

			/// <summary>
			/// Provides read/write access to a reference to a SupervisorInfo info class.
			/// </summary>
			public SupervisorInfo Supervisor
			{
				get { return supervisor; }
				set { supervisor = value; }
			}
		}

		/// <summary>
		/// Locking token to synchronise access to the cached user information.
		/// </summary>
		private static object cachedUserInfoToken = new object();

		/// <summary>
		/// Cached copy of the recently retrieved user information that should not change while the system 
		/// is running.
		/// </summary>
		private static UserInfo cachedUserInfo;

		/// <summary>
		/// The cached user information is the logged-out user's: it is dropped at logout.
		/// </summary>
		static RegistrationService()
		{
			SystemOptions.ApplicationEvents.Subscribe<UserLoggedOut>(userLoggedOut => { lock (cachedUserInfoToken) { cachedUserInfo = null; } });
		}

		/// <summary>
		/// Holds a reference to the file holding data out to disk
		/// that is immutable to running the program.
		/// </summary>
		private FileInfo detailsFile = null;
		
		#region IRegistrationService Members
		
		/// <summary>
		/// Adds a new user to the system.
		/// </summary>
		/// <param name="request">Containing details of the new user.</param>
		/// <returns>The results of the registration.</returns>
		public RegistrationResults AddUser(RegistrationRequest request)
		{
			//at first we need to give a shout to the current user
			//and see what they are capable of.
			UserInfo current = GetUserInformation();

			//based upon the roles of the current user we can do some handling
			//conditionally on their request

			//are we attempting to register as an intermediary or bdm?
			if (!typeof(IntermediaryInfo).IsAssignableFrom(current.GetType()) &&
				!typeof(BDMInfo).IsAssignableFrom(current.GetType()))
			{
				// The checks that follow assume current is non-null. GetUserInformation returns
				// null when the identity is not authenticated, and GetType on it would then throw
				// a NullReferenceException.
				throw new RegistrationException(RegistrationResult.PermissionDenied, "AddUser",
					"User registration is only available to BDMs and Intermediaries");
			}

			//only intermediaries & bdms will get this far
			//so these are only if clauses to protect the code (the actual
			//operation would be done on the server anyway, being in contravention
			//of the actual security policy of the system)
			if (typeof(AdministratorInfo).Equals(current.GetType()))
			{
				throw new RegistrationException(RegistrationResult.PermissionDenied, "AddUser",
					"User registration is only available to BDMs and Intermediaries");
			}

			// No caller can register a BDM, whatever its own role.
			if (Role.BDM.Equals(request.UserRole))
			{
				throw new RegistrationException(RegistrationResult.PermissionDenied, "AddUser",
					"You do not have permission to register BDMs");
			}

			// Registering an Intermediary needs the current user to be assignable to
			// SupervisorInfo. The earlier gate only admits Intermediary or BDM types, so this
			// passes only if SupervisorInfo is related to one of them.
			if (Role.Intermediary.Equals(request.UserRole) && !typeof(SupervisorInfo).IsAssignableFrom(current.GetType()))
			{
				throw new RegistrationException(RegistrationResult.PermissionDenied, "AddUser",
					"You do not have permission to register Intermediaries");
			}

			//only BDMs and Supervisors can create new supervisors
			if (Role.Supervisor.Equals(request.UserRole) &&
				!typeof(BDMInfo).IsAssignableFrom(current.GetType()) &&
				!typeof(SupervisorInfo).IsAssignableFrom(current.GetType()))
			{
				throw new RegistrationException(RegistrationResult.PermissionDenied, "AddUser",
					"You do not have permission to register Supervisors");
			}

			//only intermediaries can create new admins
			if (Role.Administrator.Equals(request.UserRole) && !typeof(IntermediaryInfo).IsAssignableFrom(current.GetType()))
			{
				throw new RegistrationException(RegistrationResult.PermissionDenied, "AddUser",
					"You do not have permission to register Administrators");
			}

			//we should check the regiatration request to ensure they've included an IMPI if the other
			//permission bits are set
			if (Role.Supervisor.Equals(request.UserRole))
			{
				// Any of these four company case permissions makes the supervisor
				// business-submitting, and ImpiInfo is then required. The check below is the
				// converse: with none of the four, ImpiInfo must be null. Both checks must keep
				// the same four permissions or some requests will fall through both.
				if (request.Permissions.Contains(UserPermission.ViewCompanySubmittedCases) ||
					request.Permissions.Contains(UserPermission.ViewCompanyDraftCases) ||
					request.Permissions.Contains(UserPermission.CreateCompanyParentCases) ||
					request.Permissions.Contains(UserPermission.EditCompanyParentCases))
				{
					if (request.ImpiInfo == null)
					{
						throw new RegistrationException(RegistrationResult.SystemError, "AddUser",
							"IMPI Information must be supplied for business-submitting supervisors");
					}
				}
			}

			//very similar check that the request shouldn't have an IMPI if it does not require it
			if (Role.Supervisor.Equals(request.UserRole) &&
				!request.Permissions.Contains(UserPermission.ViewCompanySubmittedCases) &&
				!request.Permissions.Contains(UserPermission.ViewCompanyDraftCases) &&
				!request.Permissions.Contains(UserPermission.CreateCompanyParentCases) &&
				!request.Permissions.Contains(UserPermission.EditCompanyParentCases) &&
				request.ImpiInfo != null)
			{
				throw new RegistrationException(RegistrationResult.SystemError, "AddUser",
					"IMPI Information must not be supplied for non-business-submitting supervisors");
			}

			//intermediaries do need an IMPI
			if (Role.Intermediary.Equals(request.UserRole) && (request.ImpiInfo == null))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "AddUser",
					"IMPI Information must be suuplied for intermediaries");
			}

			//administrators do not
			if (Role.Administrator.Equals(request.UserRole) && (request.ImpiInfo != null))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "AddUser",
					"IMPI Information must not be suuplied for administrators");
			}

			//we also handle checks for additional abilities:
			if (request.Permissions.Contains(UserPermission.ReceiveParentCaseEmails))
			{
				if (!Role.Administrator.Equals(request.UserRole))
				{
					throw new RegistrationException(RegistrationResult.SystemError, "AddUser",
						"Receive Parent Case Emails permission is only available to Administrators");
				}
			}

			// Only Intermediary and Supervisor requests pass, even though the message names
			// Intermediaries only.
			if (request.Permissions.Contains(UserPermission.ReceiveSubordinateCaseEmails))
			{
				if (!(Role.Intermediary.Equals(request.UserRole) || Role.Supervisor.Equals(request.UserRole)))
				{
					throw new RegistrationException(RegistrationResult.SystemError, "AddUser",
						"Receive Subordinate Case Emails permission is only available to Intermediaries");
				}
			}

			//if the new user is going to get email information then we need to set
			//an email address
			if ((request.Permissions.Contains(UserPermission.ReceiveParentCaseEmails)) ||
				(request.Permissions.Contains(UserPermission.ReceiveSubordinateCaseEmails)))
			{
				// An existing username counts in place of an email address, because either one
				// lets a recipient be found.
				if (string.IsNullOrEmpty(request.UserInfo.EmailAddress) && 
					string.IsNullOrEmpty(request.ExistingUsername))
				{
					throw new RegistrationException(RegistrationResult.SystemError, "AddUser",
						"An email address must be supplied when requesting email permissions");
				}
			}

			if (request.Permissions.Contains(UserPermission.EnableAdministrators))
			{
				if (!(Role.Intermediary.Equals(request.UserRole) ||
					  Role.Supervisor.Equals(request.UserRole)))
				{
					throw new RegistrationException(RegistrationResult.SystemError, "AddUser",
						"Enable Administrators permission is only available to Intermediaries");
				}
			}

			// Every local check runs before any call to the server, so a rejected request never
			// reaches the web service. Any non-OK return code is rethrown as that
			// RegistrationResult.
			IWsUserService server = RegistrationManager.UserWebService;
			WsUserService.RegistrationRequest serverRequest = RegistrationRequestClientMapper.Map(request);
			WsUserService.RegistrationResult regResult = server.addUser(serverRequest);
			if (regResult.returnCode != (int)RegistrationResult.OK)
			{
				throw new RegistrationException((RegistrationResult)regResult.returnCode, "AddUser",
					string.Format("Add User request from {0} failed", UserContext.CurrentUsername));
			}

			//when this request is performed we should also update our cached copy for 
			//suboridnates by casting the current user information back to an
			//IntermediaryInfo (having checked that they're an Intermediary) and adding the new user
			IntermediaryInfo intermediary = GetUserInformation() as IntermediaryInfo;
			// The local subordinate cache is only updated when the current user is an
			// IntermediaryInfo. For other roles the server holds the new user, but the disk copy
			// does not change until the next refresh.
			if (intermediary != null)
			{
				SubordinateUser newSub = new SubordinateUser();
				newSub.IsActive = true;
				newSub.Role = request.UserRole;
				newSub.Username = regResult.userName;
				// The permissions are copied into a new list, so later changes to the request do
				// not alter the cached subordinate.
				List<UserPermission> permissions = new List<UserPermission>();
				foreach (UserPermission p in request.Permissions)
				{
					permissions.Add(p);
				}
				newSub.Permissions = permissions;
				intermediary.AddSubordinate(newSub);
				// SaveToDisk clears the in-memory cache after writing, so the next
				// GetUserInformation reloads the profile from the encrypted file.
				SaveToDisk(intermediary);
			}

			return new RegistrationResults(regResult.userName, regResult.oneTimePassword);
		}

		/// <summary>
		/// Removes the link between a subordinate user and a superior user that declares
		/// that the superior user is responsible for dissociation operations.
		/// This results in the superior user having their subordination cache reset and
		/// subsequent updates will not be performed for the subordinate user.
		/// </summary>
		/// <param name="username">The username of the user to remove.</param>
		public void DissociateUser(string username)
		{
			if (string.IsNullOrEmpty(username))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "DissociateUser",
					"A username to remove must be supplied");
			}

			// Note the naming: the helper's "adminUserName" parameter receives the subordinate's
			// username. Its return value is ignored, and only the ref flag decides success.
			ClientRegistration registration = new ClientRegistration();
			bool result = false;
			registration.ObsoleteRemoveAdministratorFromUser(username, ref result);
			if (!result)
			{
				throw new RegistrationException(RegistrationResult.DBOperationFailed, "DissociateUser", 
					string.Format("Failed to dissociate subordinate {0} from superior", username));
			}

			//update our cache as well - intermediaries only
			if (GetUserInformation() as IntermediaryInfo != null)
			{
				// GetSubordinate may return null when the user is not cached, and
				// RemoveSubordinate is then given null. The server call above has already
				// succeeded by this point.
				SubordinateUser toRemove = (GetUserInformation() as IntermediaryInfo).GetSubordinate(username);
				(GetUserInformation() as IntermediaryInfo).RemoveSubordinate(toRemove);
				// This saves the static field after GetUserInformation has filled it. If no user
				// is authenticated, cachedUserInfo could still be null here.
				SaveToDisk(cachedUserInfo);
			}
		}

		/// <summary>
		/// Toggles the IsActive state of the user supplied in the argument based upon the username
		/// provided. This requires the current context to equal the username supplied.
		/// </summary>
		/// <param name="username">Specifies which user to toggle the state of.</param>
		public void ToggleUserActive(string username)
		{
			if (string.IsNullOrEmpty(username))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "ToggleUserActive",
					"A username to toggle must be supplied");
			}

			//contact the WS
			//we should really search for records wrt the username
			//rather than rely upon the login context
			//but first we'll need to put a search
			//in the WS operation
			if (GetUserInformation() as IntermediaryInfo != null)
			{
				// Only intermediaries are checked and toggled. For any other role the method
				// returns without doing anything and without an error.
				if (!GetUserInformation().HasPermission(UserPermission.EnableAdministrators))
				{
					throw new RegistrationException(RegistrationResult.PermissionDenied, "ToggleUserActive",
						"You do not have permission to enable/disable administrators");
				}

				//a quick sanity check is to ensure the target user under consideration
				//is actually subordinate to the one in context here
				if (!(GetUserInformation() as IntermediaryInfo).HasSubordinate(username))
				{
					throw new RegistrationException(RegistrationResult.PermissionDenied, "ToggleUserActive",
						"The supplied user is not your subordinate");
				}

				SubordinateUser target = (GetUserInformation() as IntermediaryInfo).GetSubordinate(username);

				IWsUserService server = RegistrationManager.UserWebService;
				// The flag sent is the inverse of the cached state, so a stale cache sends the
				// wrong target state. The local flag is flipped only after the server answers OK.
				RegistrationResult regResult = (RegistrationResult)
					server.updateSubordinateIsActive(GetClientIdentityString(username), !target.IsActive);
				if (regResult != RegistrationResult.OK)
				{
					throw new RegistrationException(regResult, "ToggleUserActive",
						string.Format("Toggle user active failed for user {0}", username));
				}

				//OK, we've done the job so we'll update the client cache
				target.IsActive = !target.IsActive;
				SaveToDisk(GetUserInformation() as IntermediaryInfo);
			}
		}

		/// <summary>
		/// Updates the information about the current user *within context*
		/// and thus it the request does not contain the username
		/// or id then it will fail.
		/// </summary>
		/// <param name="request">Containing the information to submit to the server in order
		/// to update the user records.</param>
		public void UpdatePersonalInfo(UpdateRequest request)
		{
			if (request == null)
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdatePersonalInfo",
					"The request must not be null");
			}

			if (string.IsNullOrEmpty(request.Forename))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdatePersonalInfo",
					"An updated forename must be supplied");
			}

			if (string.IsNullOrEmpty(request.Surname))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdatePersonalInfo",
					"An updated surname must be supplied");
			}

			// DateTime.MinValue stands for an unset date of birth, since a DateTime value cannot
			// be null.
			if (DateTime.MinValue.Equals(request.DateOfBirth))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdatePersonalInfo",
					"An updated date of birth must be supplied");
			}

			IWsUserService server = RegistrationManager.UserWebService;
			WsUserService.UserInfo updateInfo = UpdateRequestClientMapper.Map(request); 
			RegistrationResult regResult = (RegistrationResult)server.updateUserInformation(updateInfo);
			if (regResult != RegistrationResult.OK)
			{
				throw new RegistrationException(regResult, "UpdatePersonalInfo",
					string.Format("Update personal information failed for user {0}", UserContext.CurrentUsername));
			}

			//update our cached copy
			UserInfo current = GetUserInformation();
			// The cache is updated only after the server accepts the change, so a failed call
			// leaves disk and memory as they were.
			current.Title = request.Title;
			current.Forename = request.Forename;
			current.Surname = request.Surname;
			current.DateOfBirth = request.DateOfBirth;
			current.EmailAddress = request.EmailAddress;
			SaveToDisk(current);
		}

		/// <summary>
		/// Updates the abilities for a given user based upon a list of strings
		/// corresponding to the UserPermission object.
		/// This method is designed to be called when updating the abilities
		/// of the current user with respect to themselves, but it is also
		/// possible to update another user's abilities if the string
		/// is supplied. This is an administrative operation nonetheless so
		/// AdministratorRole permission is required for this method to succeed.
		/// </summary>
		/// <param name="targetUser">The user to apply the permissions to, if null this method
		/// will update the current context users abilities.</param>
		/// <param name="abilities">A list of abilities, based upon the values of the
		/// UserPermission enumeration.</param>
		public void UpdateAbilities(string targetUser, List<UserPermission> abilities)
		{
			//we should expect that the calling ViewModel will have verified the current
			//context's administrator level enough to satisfactorily call this WS
			//but we'll also verify the WS should (and will) see this request as an
			//administrative one.
			if (string.IsNullOrEmpty(targetUser))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdateAbilities",
					"A target user must be supplied in order to update abilities");
			}

			if (abilities == null)
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdateAbilities",
					"A set of new abilities must be supplied in order to update abilities");
			}

			//convert the collection to a string [] for the WS operation
			List<string> realAbilities = new List<string>();
			foreach (UserPermission perm in abilities)
			{
				realAbilities.Add(perm.ToString());
			}

			//as mentioned above this isn't really a filter/sanity check on the input but
			//instead the indicator to the WS as to which user to perform the database
			//operation on
			if (targetUser.Equals(UserContext.CurrentUsername))
			{
				targetUser = null;
			}

			//shout to the WS
			IWsUserService server = RegistrationManager.UserWebService;
			RegistrationResult regResult = (RegistrationResult)server.updateAbilities(
				GetClientIdentityString(targetUser), realAbilities.ToArray());
			if (regResult != RegistrationResult.OK)
			{
				throw new RegistrationException(regResult, "UpdateAbilities",
					string.Format("Update abilities failed for user {0} (Superior: {1})",
						targetUser, UserContext.CurrentUsername));
			}

			//at this point we should be secure in the knowledge that the WS operation has been performed
			//so we'll update a cached version of this information
			UserInfo current = GetUserInformation();
			// After the reassignment above, a null here means the caller targeted themselves.
			if (targetUser == null)
			{
				//i.e. the current users information needs to be updated
				current.Permissions = abilities;
			}
			else
			{
				//if it's not null then we have to work with the information relative
				//to the supplied username
				if (current as IntermediaryInfo != null)
				{
					// GetSubordinate may return null when the target is not a cached subordinate,
					// in which case setting Permissions throws after the server has already
					// applied the change.
					SubordinateUser tU = (current as IntermediaryInfo).GetSubordinate(targetUser);
					tU.Permissions = abilities;
				}
			}
			
			SaveToDisk(current);
		}

		/// <summary>
		/// Updates the internal cache (in a synchronisation block) and
		/// stores that information to disk.
		/// </summary>
		/// <param name="emailAddress">The new email address to set.</param>
		public void UpdateCachedCurrentUserEmailAddress(string emailAddress)
		{
			// This changes only the local cache and disk copy; the server is not contacted.
			if (string.IsNullOrEmpty(emailAddress))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdateCachedCurrentUserEmailAddress",
					"An email address must be supplied in order to update the current user email address");
			}

			UserInfo current = GetUserInformation();
			current.EmailAddress = emailAddress;
			SaveToDisk(current);
		}

		/// <summary>
		/// Updates the email address of a subordinate user.
		/// </summary>
		/// <param name="targetUser">The user to update the cached email copy for.</param>
		/// <param name="emailAddress">The email address to change.</param>
		public void UpdateSubordinateEmailAddress(string targetUser, string emailAddress)
		{
			if (string.IsNullOrEmpty(targetUser))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdateSubordinateEmailAddress",
					"A target user must be supplied in order to update subordinate email address");
			}

			if (string.IsNullOrEmpty(emailAddress))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdateSubordinateEmailAddress",
					"An email address must be supplied in order to update subordinate email address");
			}

			IWsUserService server = RegistrationManager.UserWebService;
			RegistrationResult regResult = (RegistrationResult)server.updateSubordinateEmailAddress(
				GetClientIdentityString(targetUser), emailAddress);
			if (regResult != RegistrationResult.OK)
			{
				throw new RegistrationException(regResult, "UpdateSubordinateEmailAddress",
					string.Format("Update subordinate email address failed for user {0} (Superior: {1})",
						targetUser, UserContext.CurrentUsername));
			}

			// The cache is updated only when the server returns OK.
			UpdateCachedSubordinateEmailAddress(targetUser, emailAddress);
		}

		/// <summary>
		/// Updates a subordinate users email address in the cache.
		/// If targetUser is not subordinate to the current user
		/// context then this request will fail.
		/// </summary>
		/// <param name="targetUser">The user to update.</param>
		/// <param name="emailAddress">The email address to update.</param>
		public void UpdateCachedSubordinateEmailAddress(string targetUser, string emailAddress)
		{
			if (string.IsNullOrEmpty(targetUser))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdateCachedSubordinateEmailAddress",
					"A target user must be supplied in order to update subordinate email address");
			}

			if (string.IsNullOrEmpty(emailAddress))
			{
				throw new RegistrationException(RegistrationResult.SystemError, "UpdateCachedSubordinateEmailAddress",
					"An email address must be supplied in order to update subordinate email address");
			}

			UserInfo current = GetUserInformation();
			if (current as IntermediaryInfo != null)
			{
				// This assumes the target is a subordinate. A null from GetSubordinate throws, and
				// roles other than intermediary skip the update silently.
				SubordinateUser toUpdate = (current as IntermediaryInfo).GetSubordinate(targetUser);
				toUpdate.EmailAddress = emailAddress;
				SaveToDisk(current);
			}
		}

		/// <summary>
		/// Gets information about the current user context.
		/// </summary>
		/// <returns>Returns an implementation of UserInfo, concrete details are AdministratorInfo,
		/// BDMInfo, IntermediaryInfo, SupervisorInfo</returns>
		public UserInfo GetUserInformation()
		{
			return GetUserInformation(false);
		}

		/// <summary>
		/// Gets information about the current user context, and requests an update
		/// on user information (that should be done at least once per session so that 
		/// further abilities can be downloaded and reflected in the UI choices).
		/// </summary>
		/// <param name="attemptRefresh">Instructs the method whether to atempt a refresh of
		/// the user data before reading from the cache.</param>
		/// <returns>The information for current user context.</returns>
		public UserInfo GetUserInformation(bool attemptRefresh)
		{
			// An unauthenticated identity always gets null, even when a cache exists. Callers that
			// dereference the result must allow for this.
			if(!UserContext.CurrentIdentity.IsAuthenticated)
			{
				return null;
			}
	
			// A refresh happens only when it is asked for and the network is connected. Offline,
			// this falls back to the cached copy or the copy on disk.
			if (attemptRefresh && NetworkApplicationManager.IsConnected)
			{
				IWsUserService server = RegistrationManager.UserWebService;
				// Because SaveToDisk clears the cache, the freshly mapped object is discarded
				// straight away and reloaded from disk below.
				cachedUserInfo = UserInformationClientMapper.Map(server.getUserInformation());
				SaveToDisk(cachedUserInfo);
			}

			if (cachedUserInfo == null)
			{
				//then attempt to load from disk
				lock (cachedUserInfoToken)
				{
					if (cachedUserInfo == null)
					{
						// LoadFromDisk returns null when the file is missing or not valid XML, so
						// the next call will try again.
						cachedUserInfo = LoadFromDisk();
					}
				}
			}

			return cachedUserInfo;
		}

		#endregion

		#region Private Lifecycle Methods

		/// <summary>
		/// Attempts to read the cached xml file from disk - 'casting'
		/// on read so not to provide a performance issue for loading
		/// large objects into a XmlSerializer.
		/// </summary>
		/// <returns></returns>
		private UserInfo LoadFromDisk()
		{
			//yield variables
			UserInfo userInfo = null;

			//non-existence results in a null return
			if (DetailsFile.Exists)
			{
				// Only XmlException and InvalidOperationException are caught, so errors from
				// decryption or IO still propagate to the caller.
				try
				{
					StorageManager sm = new StorageManager();
					using (Stream fs = sm.LoadFromFile(DetailsFile, true, 
						UserContext.CurrentIdentity.UserEncryptionKey))
					{
						// The file is read with the same encryption key and wrapper type used by
						// SaveToDisk. Changing either one makes existing files unreadable.
						XmlSerializer s = new XmlSerializer(typeof(UserInfoSerialisationWrapper));
						UserInfoSerialisationWrapper wrapper = s.Deserialize(fs) as UserInfoSerialisationWrapper; 

						//set the wrapped userinfo value
						//(provided it's not null!)
						if (wrapper != null)
						{
							userInfo = wrapper.WrappedItem;
						}
					}
				}
				catch (XmlException xEx)
				{
					// The exception is passed as the first format argument, but the format string
					// uses only {0}, so the message shows the exception's text.
					Logging.Log.ErrorFormat("Failed to deserialise User Information: {0}", 
						xEx, xEx.Message);
				}
				catch (InvalidOperationException ioEx)
				{
					Logging.Log.ErrorFormat("Failed to deserialise User Information: {0}",
						ioEx.Message);
				}
			}

			return userInfo;
		}

		/// <summary>
		/// Provides an XML file for use offline.
		/// (This is a little expensive: the file size and base-64 string
		/// for each permission is a bit ott - although this is smaller
		/// than serialising a binary string or some other secure format
		/// like signed xml.)
		/// </summary>
		private void SaveToDisk(UserInfo userInfo)
		{
			StorageManager sm = new StorageManager();
			using (MemoryStream stream = new MemoryStream())
			{
				XmlSerializer s = new XmlSerializer(typeof(UserInfoSerialisationWrapper));
				s.Serialize(stream, new UserInfoSerialisationWrapper(userInfo));
				// Rewind the stream so SaveToFile reads the serialised bytes from the start rather
				// than from the end.
				stream.Seek(0L, SeekOrigin.Begin);
				sm.SaveToFile(DetailsFile, stream, true, UserContext.CurrentIdentity.UserEncryptionKey);
			}

			// The in-memory cache is cleared after every save, so memory never holds a copy that
			// differs from the disk.
			Clear();
		}

		/// <summary>
		/// Clears any values in memory within this service.
		/// This provides of clearing data so that it can't be used by another current identity
		/// within the context of *this* running instance (for instance if the user
		/// logs out of the VM app).
		/// </summary>
		private void Clear()
		{
			lock (cachedUserInfoToken)
			{
				cachedUserInfo = null;
			}
		}

		#endregion

		#region Supplementary Private Methods

		/// <summary>
		/// Gets an identity string for the supplied username (if not null).
		/// This function is only really useful for operations which
		/// are explicitly concerned with non-current context operations
		/// where a robust identitiy string is not the result of
		/// context-specific operation.
		/// </summary>
		/// <param name="username">The username of the user to reference, or
		/// null to reference the current user context.</param>
		/// <returns></returns>
		private string GetClientIdentityString(string username)
		{
			if (!string.IsNullOrEmpty(username))
			{
				// Yields "USER:RALDARO\<username>". For example, "jsmith" becomes "USER:RALDARO\jsmith".
				// Both null and empty give null, which means the current context.
				return string.Format("USER:RALDARO\\{0}", username);
			}

			return null;
		}

		#endregion

		/// <summary>
		/// Holds a reference to the file holding data out to disk
		/// that is immutable to running the program.
		/// </summary>
		private FileInfo DetailsFile
		{
			get
			{
				// The path is computed once per instance, from whichever user is current at first
				// access. A later change of user on the same instance keeps using the first user's
				// file.
				if (detailsFile == null)
				{
					// A hash of the username is used for both the folder and the file name, so raw
					// usernames never appear on disk: DataFolder/<hash>/<hash>.per.
					string hashedUsername = SHAHash.GetSafeHashedKeyForFilenames(UserContext.CurrentUsername);
					string containingFolder = Path.Combine(StorageLocator.DataFolder, hashedUsername);

					string filename = Path.Combine(containingFolder, string.Format("{0}.{1}", hashedUsername,
						FILE_EXTENSION));
					detailsFile = new FileInfo(filename);
				}
				// Refresh makes Exists reflect the file's current state, since FileInfo caches it.
				detailsFile.Refresh();
				return detailsFile;
			}
		}
	}
}
