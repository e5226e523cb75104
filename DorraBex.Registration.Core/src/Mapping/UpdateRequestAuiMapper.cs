/*
 * Turns an update request into the service UserInfo by handing its user details to the shared
 * RequestAUIMapper conversion.
 */
using DorraBex.Registration.Core.Requests;
using DorraBex.Registration.Core.WsUserAdministration;

namespace DorraBex.Registration.Core.Mapping {
    internal class UpdateRequestAUIMapper : RequestAUIMapper {
        private UpdateRequestAUIMapper() {
        }

        internal static WsUserAdministration.UserInfo Map(Requests.UpdateRequest source) {
            return RequestAUIMapper.Map(source.UserInfo);
        }
    }
} 
