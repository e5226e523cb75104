/*
 * Supplies the request mappers with the shared conversions of user details and permission
 * collections into the user service's types.
 */
using System.Collections.Generic;
using Info = DorraBex.Registration.Core.WsUserService.UserInfo;
using Request = DorraBex.Registration.Core.Requests.UserInfo;

namespace DorraBex.Registration.Core.Mapping
{
    internal abstract class RequestClientMapper
    {
        /// <summary>
        /// A null source gives an empty info object rather than null; the title is sent as its
        /// Title member name.
        /// </summary>
        protected static Info Map(Request source)
        {
            Info destination = new Info();

            if (source != null)
            {
                destination.title = source.Title.ToString();
                destination.forename = source.Forename;
                destination.surname = source.Surname;
                destination.dateOfBirth = source.DateOfBirth;
                destination.emailAddress = source.EmailAddress;
            }

            return destination;
        }

        protected static string[] Map(ICollection<UserPermission> source)
        {
            // The array is sized from Count and filled in enumeration order, e.g. {SubmitBuyToLet,
            // PerformCasetrack} gives ["SubmitBuyToLet", "PerformCasetrack"]; a null collection
            // throws here.
            string[] destination = new string[source.Count];

            int index = 0;

            foreach (UserPermission permission in source)
            {
                destination[index] = permission.ToString();

                index++;
            }

            return destination;
        }
    }
}
