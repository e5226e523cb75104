/*
 * Wraps the editable personal details of an existing user. CreateFrom copies them out of a domain
 * UserInfo, callers change them through the forwarding properties, and UpdateRequestAUIMapper
 * reads the wrapped UserInfo.
 */
using System;
using DorraBex.Registration.Core.Mapping;

namespace DorraBex.Registration.Core.Requests {
    public class UpdateRequest {
        private UserInfo userInfo;

        /// <summary>
        /// Private, so CreateFrom is the only way to build one, which ensures UserInfo is set
        /// before any forwarding property touches it.
        /// </summary>
        private UpdateRequest() {
        }

        internal UserInfo UserInfo {
            get { return userInfo; }
            private set { userInfo = value; }
        }

        public static UpdateRequest CreateFrom(DorraBex.Registration.Core.UserInfo source) {
            UpdateRequest request = new UpdateRequest();

            // Only title, names, date of birth and email are copied; the active flag and
            // permissions are not carried into the request.
            request.UserInfo = new UserInfo();
            request.UserInfo.Title = source.Title;
            request.UserInfo.Forename = source.Forename;
            request.UserInfo.Surname = source.Surname;
            request.UserInfo.DateOfBirth = source.DateOfBirth;
            request.UserInfo.EmailAddress = source.EmailAddress;

            return request;
        }

        public Title Title {
            get { return this.UserInfo.Title; }
            set { this.UserInfo.Title = value; }
        }
        public string Forename {
            get { return this.UserInfo.Forename; }
            set { this.UserInfo.Forename = value; }
        }
        public string Surname {
            get { return this.UserInfo.Surname; }
            set { this.UserInfo.Surname = value; }
        }
        public DateTime DateOfBirth {
            get { return this.UserInfo.DateOfBirth; }
            set { this.UserInfo.DateOfBirth = value; }
        }
        public string EmailAddress {
            get { return this.UserInfo.EmailAddress; }
            set { this.UserInfo.EmailAddress = value; }
        }
    }
}
