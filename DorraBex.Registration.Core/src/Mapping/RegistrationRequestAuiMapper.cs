/*
 * Builds the web-service registration request from a Requests.RegistrationRequest. It reuses the
 * user-info and permission conversions inherited from RequestAUIMapper and adds the IMPI
 * conversion and the role name.
 */
using DorraBex.Registration.Core.Requests;
using DorraBex.Registration.Core.WsUserAdministration;

namespace DorraBex.Registration.Core.Mapping {
    internal class RegistrationRequestAUIMapper : RequestAUIMapper {
        private RegistrationRequestAUIMapper() {
        }

        internal static WsUserAdministration.RegistrationRequest Map(Requests.RegistrationRequest source) {
            WsUserAdministration.RegistrationRequest request = new WsUserAdministration.RegistrationRequest();

            request.userInfo = RequestAUIMapper.Map(source.UserInfo);
            request.impiInfo = RegistrationRequestAUIMapper.Map(source.ImpiInfo);
            request.existingUserName = source.ExistingUsername;
            request.userAbilities = RequestAUIMapper.Map(source.Permissions);

            // The role is sent as its enum name, so Role.Administrator becomes "Administrator",
            // the form UserInformationAUIMapper parses back.
            request.userRole = source.UserRole.ToString();

            return request;
        }

        /// <summary>
        /// Null input gives null, so the request carries no IMPI block. The uint identifier is
        /// narrowed to int, so in an unchecked context 4294967295 would arrive as -1.
        /// </summary>
        private static Core.WsUserAdministration.ImpiInfo Map(Core.Requests.ImpiInfo source) {
            Core.WsUserAdministration.ImpiInfo info = null;
            if (source != null) {
                info = new Core.WsUserAdministration.ImpiInfo();
                info.registrationID = (int)source.Identifier;
                info.postCode = source.PostCode;
            }
            return info;
        }
    }
} 
