/*
 * Contract for registering and maintaining users. It covers adding, dissociating and toggling
 * users active, updating personal data, permissions and email addresses, and reading the current
 * user's details. GetUserInformation comes in a parameterless form and a form taking
 * attemptRefresh.
 */
using System.Collections.Generic;
using DorraBex.Registration.Core;
using DorraBex.Registration.Core.Requests;
using UserInfo = DorraBex.Registration.Core.UserInfo;

namespace DorraBex.Offline.Registration
{
	/// <summary>
	/// Provides registration services: adding and updating users and reading the current user's
	/// information.
	/// </summary>
	public interface IRegistrationService
	{
		RegistrationResults AddUser(RegistrationRequest request);

		void DissociateUser(string username);

		/// <summary>
		/// Returns nothing, so the caller cannot learn from this call which state the user ended
		/// in.
		/// </summary>
		void ToggleUserActive(string username);

		void UpdatePersonalInfo(UpdateRequest request);

		void UpdateAbilities(string targetUser, List<UserPermission> abilities);

		void UpdateCachedCurrentUserEmailAddress(string emailAddress);

		void UpdateSubordinateEmailAddress(string targetUser, string emailAddress);

		void UpdateCachedSubordinateEmailAddress(string targetUser, string emailAddress);

		UserInfo GetUserInformation();

		UserInfo GetUserInformation(bool attemptRefresh);
	}
}
