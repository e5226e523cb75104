/*
 * Copies the user-specific key from the current online-authenticated identity's ticket properties
 * into the identity's user data, then removes it from the ticket properties. The activity
 * completes without changes for any other identity, but throws before completing if the ticket has
 * no properties or lacks the key.
 */
using System.Collections.Generic;
using DorraBex.Security.Authentication;
using DorraBex.Security.Credentials;
using DorraBex.Security.Principal;

namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// A workflow activity responsible for updating user specific key to persistent store
    /// </summary>
    class GetUserKeyActivity : WorkflowActivityBase
    {
        public const string UserSpecificKeyMoniker = "RALDARO.UserSpecificKey";

        protected override void StartActivity()
        {
            if (UserContext.CurrentIdentity.IsAuthenticated &&
                UserContext.CurrentIdentity.AuthenticationType.Equals(NrIdentity.AuthenticationTypeOnline))
            {
                CredentialsMoniker moniker = new CredentialsMoniker(UserSpecificKeyMoniker, CredentialsFormat.PlainText);
                IDictionary<string, string> properties = UserContext.CurrentIdentity.Ticket.ClientData.Properties;
                if (properties == null)
                {
                    throw new AuthenticationException("Unable to update user specific key");
                }

                // check we have all the relevant data in the security ticket
                if (!properties.ContainsKey(moniker.ToString()))
                {
                    throw new AuthenticationException("Unable to update user specific key");
                }
                IDictionary<string, object> userData = UserContext.CurrentIdentity.UserData;
                // An existing entry under the same moniker is removed first because Add throws on
                // a duplicate key, so a repeated run replaces the stored key.
                if (userData != null && userData.ContainsKey(moniker.ToString()))
                {
                    userData.Remove(moniker.ToString());
                }
                userData.Add(moniker.ToString(), properties[moniker.ToString()]);

                // Delete credentials in memory
                properties.Remove(moniker.ToString());
            }

            Complete();
        }
    }
}
