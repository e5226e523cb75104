/*
 * Reduces an update request to the service's user info through the base mapper; a null UserInfo
 * yields an empty info object.
 */
using Info = DorraBex.Registration.Core.WsUserService.UserInfo;
using Request = DorraBex.Registration.Core.Requests.UpdateRequest;

namespace DorraBex.Registration.Core.Mapping
{
    internal class UpdateRequestClientMapper : RequestClientMapper
    {
        private UpdateRequestClientMapper() { }

        internal static Info Map(Request source)
        {
            return Map(source.UserInfo);
        }
    }
}
