/*
 * Converts a core registration request into the user service's request: the role and permissions
 * become their enum names, user details go through the base mapper, and IMPI details are copied
 * only when present.
 */
using Impi = DorraBex.Registration.Core.WsUserService.ImpiInfo;
using Request = DorraBex.Registration.Core.WsUserService.RegistrationRequest;
using Requests = DorraBex.Registration.Core.Requests;

namespace DorraBex.Registration.Core.Mapping
{
    internal class RegistrationRequestClientMapper : RequestClientMapper
    {
        private RegistrationRequestClientMapper() { }

        /// <summary>
        /// The source and its Permissions must be non-null, since the permission mapper reads
        /// Count.
        /// </summary>
        internal static Request Map(Requests.RegistrationRequest source)
        {
            Request request = new Request
            {
                userRole = source.UserRole.ToString(),
                userInfo = Map(source.UserInfo),
                impiInfo = Map(source.ImpiInfo),
                existingUserName = source.ExistingUsername,
                userAbilities = Map(source.Permissions)
            };

            return request;
        }

        private static Impi Map(Requests.ImpiInfo source)
        {
            Impi destination = null;

            // A missing IMPI gives null, whereas the base mapper returns an empty info object for
            // missing user details.
            if (source != null)
            {
                destination = new Impi
                {
                    registrationID = (int)source.Identifier,
                    postCode = source.PostCode
                };
            }

            return destination;
        }
    }
}
