using com.ixveLor.Tasks;
using DorraBex.Offline.Registration;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.Application
{
    public class DownloadUserAndIMPITask : TaskBase
    {
        #region Properties
        public override string Description
        {
            get
            {
                return "Downloading user information";
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The user's permission level is the highest level across all of their routes, starting
        /// from Unknown. Any difference between the old and new level, whether it rose or fell, sets
        /// a warning for the dashboard. If either info is not AdministratorInfo, no comparison is
        /// made.
        /// </summary>
        private void CompareFsaPermissions(AdministratorInfo existing, AdministratorInfo updated)
        {
            if (existing != null && updated != null)
            {
                FsaPermissionLevel existingPermissionLevel = FsaPermissionLevel.Unknown; //which is less than every level
                foreach (Route possibleExistingroute in existing.Routes)
                {
                    if (possibleExistingroute.FsaPermissionLevel > existingPermissionLevel)
                    {
                        existingPermissionLevel = possibleExistingroute.FsaPermissionLevel; //the maximum of the route permission levels is the user's one
                    }
                }

                FsaPermissionLevel updatedPermissionLevel = FsaPermissionLevel.Unknown; //which is less than every level
                foreach (Route possibleUpdatedroute in updated.Routes)
                {
                    if (possibleUpdatedroute.FsaPermissionLevel > updatedPermissionLevel)
                    {
                        updatedPermissionLevel = possibleUpdatedroute.FsaPermissionLevel; //the maximum of the route permission levels is the user's one
                    }
                }

                if (updatedPermissionLevel != existingPermissionLevel)
                {
                    mdiFrame.LoginMessage = ApplicationStrings.WarningFsaPermissionChange; //For showing the dashboard message
                }
            }
        }


        protected override void PerformExecute()
        {
            IRegistrationService registrationService = RegistrationManager.RegistrationService;

            // The cached information is read first, before the refresh with true replaces it, so
            // that the old level can still be compared.
            UserInfo existingInfo = registrationService.GetUserInformation(false);

            UserInfo updatedInfo = registrationService.GetUserInformation(true);

            CompareFsaPermissions(existingInfo as AdministratorInfo, updatedInfo as AdministratorInfo);
        }
        #endregion
    }
}
