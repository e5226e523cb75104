/*
 * Holds one timestamp that is fixed at construction and read back unchanged; the attribute tags
 * the type with "TIMESTAMP", and Serializable lets instances be serialized.
 */
using System;
using System.Security.Principal;

namespace DorraBex.Security.Authentication
{
    [global::DorraBex.Security.Authentication.Authenticator("TIMESTAMP")]
    [Serializable]
    public class TimeStampAuthenticator
    {
        private DateTime timeStamp;

        public TimeStampAuthenticator(DateTime timeStamp)
        {
            this.timeStamp = timeStamp;
        }

        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
        }
    }
}
