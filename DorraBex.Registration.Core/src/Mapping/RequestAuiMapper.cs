/*
 * Holds the conversions shared by the registration and update mappers: request user details become
 * a service UserInfo, and a permission collection becomes an array of enum names.
 */
using System.Collections.Generic;
using DorraBex.Registration.Core.Requests;
using DorraBex.Registration.Core.WsUserAdministration;

namespace DorraBex.Registration.Core.Mapping {
    internal abstract class RequestAUIMapper {
        /// <summary>
        /// A null source still yields a new, empty service UserInfo rather than null.
        /// </summary>
        protected static WsUserAdministration.UserInfo Map(Requests.UserInfo source) {
            WsUserAdministration.UserInfo info = new WsUserAdministration.UserInfo();

            if (source != null) {
                info.title = source.Title.ToString();
                info.forename = source.Forename;
                info.surname = source.Surname;
                info.dateOfBirth = source.DateOfBirth;
                info.emailAddress = source.EmailAddress;
            }

            return info;
        }

        protected static string[] Map(ICollection<UserPermission> source) {
            // The array is sized from Count before enumerating. Names keep the collection's
            // enumeration order, and source must be non-null.
            string[] permissions = new string[source.Count];
            int i = 0;

            foreach (UserPermission p in source) {
                permissions[i++] = p.ToString();
            }

            return permissions;
        }
    }
} 
