using System.Security.AccessControl;
using System.Security.Principal;
using DorraBex.Offline.Storage.SystemParameters;

namespace DorraBex.Offline.Storage.Configuration
{
    /// <summary>
    /// Settings shared by the offline storage and its users.
    /// </summary>
    public static class RALDAROConfiguration
    {
        private static readonly ISystemTokenStore systemTokenStore = new SystemTokenStore();

        /// <summary>
        /// The one store of system parameter values, filled by the ReferenceDataManager from the
        /// reference data defaults and the downloaded system parameters.
        /// </summary>
        public static ISystemTokenStore SystemTokenStore
        {
            get { return systemTokenStore; }
        }

        /// <summary>
        /// The access given to folders the application creates for shared data: every user of the
        /// machine may change them and what they hold, so data written under one login can be
        /// updated under another. A new object on each call.
        /// </summary>
        public static DirectorySecurity DefaultDirectorySecurity
        {
            get
            {
                DirectorySecurity security = new DirectorySecurity();
                security.AddAccessRule(new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                    FileSystemRights.Modify,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));
                return security;
            }
        }
    }
}
