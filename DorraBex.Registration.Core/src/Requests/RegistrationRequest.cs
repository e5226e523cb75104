/*
 * Holds what is needed to register a new user, which RegistrationRequestAUIMapper turns into the
 * service request.
 */
using System.Collections.Generic;
using DorraBex.Registration.Core.Mapping;


namespace DorraBex.Registration.Core.Requests {
    public class RegistrationRequest {
        /// <summary>
        /// Unless set, the new user is registered as an Administrator.
        /// </summary>
        private Role newUserRole = Role.Administrator;
        private UserInfo userInfo;
        private ImpiInfo impiInfo;
        private string existingUsername;
        /// <summary>
        /// Starts empty, so an unset collection maps to an empty array. Setting it to null makes
        /// the mapper throw when it reads Count.
        /// </summary>
        private ICollection<UserPermission> permissions = new List<UserPermission>();

        public Role UserRole {
            get { return newUserRole; }
            set { newUserRole = value; }
        }

        public UserInfo UserInfo {
            get { return userInfo; }
            set { userInfo = value; }
        }

        public ImpiInfo ImpiInfo {
            get { return impiInfo; }
            set { impiInfo = value; }
        }

        public string ExistingUsername {
            get { return existingUsername; }
            set { existingUsername = value; }
        }

        public ICollection<UserPermission> Permissions {
            get { return permissions; }
            set { permissions = value; }
        }
    }
} 
