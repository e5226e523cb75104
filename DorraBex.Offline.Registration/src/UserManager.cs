/*
 * Each read of ObsoleteCurrentUser builds a new User from the current username and user
 * information from the registration service.
 */
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;
using DorraBex.Security;
using DorraBex.Utilities;

namespace DorraBex.Offline.Registration
{
	/// <summary>
	/// Provides the current user.
	/// </summary>
	public class UserManager
	{
		public static User ObsoleteCurrentUser
		{
			get
			{

				// Fetched again on every get, with no caching between reads.
				UserInfo info = RegistrationManager.RegistrationService.GetUserInformation();
				return User.CreateFrom(UserContext.CurrentUsername, info);
			}
		}
	}
}
