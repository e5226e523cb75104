/*
 * Returns a new random GUID string on each call, in its hyphenated 36-character form.
 */
using System;

namespace DorraBex.RemoteServices.Messaging
{
    public static class MessageServiceUtils
    {
        public static string GenerateMessageId()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
