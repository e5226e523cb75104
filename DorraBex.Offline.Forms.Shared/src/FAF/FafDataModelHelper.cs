/*
 * Fills the form's user info from the registration service: the current username, the user's email
 * and, for intermediaries, up to three subordinate user IDs and emails. Subordinates are taken in
 * list order, and only those holding ReceiveParentCaseEmails are used. Slots that no qualifying
 * subordinate fills are left untouched.
 */
using DorraBex.Offline.Registration;
using DorraBex.Registration.Core;
using DorraBex.Security;

namespace DorraBex.Offline.Forms.Shared.FAF
{
    public class FafDataModelHelper
    {
        public static void InitialiseDataModel(IFAFDataModelBase fafDataModelBase)
        {
            IRegistrationService registrationService = RegistrationManager.RegistrationService;
            UserInfo userInfo = registrationService.GetUserInformation();
            
            fafDataModelBase.FormUserInfo.UserId = UserContext.CurrentUsername;
            fafDataModelBase.FormUserInfo.UserEmail = userInfo.EmailAddress;
            // Only intermediary users have subordinates, so other users get just their own ID and
            // email.
            if (userInfo is IntermediaryInfo)
            {
                var intermediaryInfo = userInfo as IntermediaryInfo;
                // Only subordinates who receive the parent's case emails take a slot, in list order, so
                // slot numbers skip users without it.
                int subordinatePosition = 1;
                foreach (SubordinateUser user in intermediaryInfo.Subordinates)
                {
                    if (user.HasPermission(UserPermission.ReceiveParentCaseEmails))
                    {
                        switch (subordinatePosition)
                        {
                            case 1: fafDataModelBase.FormUserInfo.Subordinate1UserId = user.Username;
                                fafDataModelBase.FormUserInfo.Subordinate1Email = user.EmailAddress;
                                break;
                            case 2: fafDataModelBase.FormUserInfo.Subordinate2UserId = user.Username;
                                fafDataModelBase.FormUserInfo.Subordinate2Email = user.EmailAddress;
                                break;
                            case 3: fafDataModelBase.FormUserInfo.Subordinate3UserId = user.Username;
                                fafDataModelBase.FormUserInfo.Subordinate3Email = user.EmailAddress;
                                break;
                            // A fourth qualifying subordinate ends the method. For example, with
                            // qualifying B, C, D and E, B, C and D take slots 1 to 3 and reaching
                            // E returns.
                            default: return;
                        }
                        subordinatePosition++;
                    }
                }
            }
        }
    }
}
