/*
 * Declares the user service operations, none of which takes an identity argument: changing the
 * password and personal info, adding users, reading user details, and updating a subordinate's
 * abilities, active flag or email address.
 */
namespace DorraBex.Registration.Core.WsUserService
{
    public interface IWsUserService
    {
        void changePassword(string password);

        void changePasswordAndPersonalInfo(string password, WsPersonalInfo[] personalInfo);

        RegistrationResult addUser(RegistrationRequest request);

        int updateUserInformation(UserInfo updatedInfo);

        int updateAbilities(string subordinate, string[] abilities);

        UserDetails getUserInformation();

        int updateSubordinateIsActive(string subordinate, bool isActive);

        int updateSubordinateEmailAddress(string subordinate, string emailAddress);
    }
}
