/*
 * Declares the administration operations on users; four of the five take an identity string first,
 * while updateUserIsActive takes a username instead.
 */
namespace DorraBex.Registration.Core.WsUserAdministration
{
    public interface IWsUserAdministrationService
    {
        RegistrationResult addUser(string identity, RegistrationRequest request);

        int updateUserInformation(string identity, UserInfo updatedInfo);

        int updateAbilities(string identity, string subordinate, string[] abilities);

        UserDetails getUserInformation(string identity);

        int updateUserIsActive(string username, bool isActive);
    }
}
