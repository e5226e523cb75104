/*
 * Wraps a user name that is set once in the constructor and exposed read-only; the attribute tags
 * the type with "USER". Only null is rejected, so an empty name is accepted.
 */
using System;
using System.Security.Principal;

using DorraBex.Utilities;

namespace DorraBex.Security.Authentication
{
    [global::DorraBex.Security.Authentication.Authenticator("USER")]
    public sealed class UserAuthenticator
    {
        private string userName;
       
        public UserAuthenticator(string userName)
        {
            if (userName == null)
                throw new ArgumentNullException("user");
            this.userName = userName;
        }

        public string UserName
        {
            get
            {
                return userName;
            }
        }
    }
}
