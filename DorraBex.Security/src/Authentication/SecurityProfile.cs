/*
 * Find ignores the identity and returns a new profile each time, whose PreferedCredentialsFormat
 * is always "Sha"; nothing in the class changes it.
 */
using System.Security;
using System.Security.Principal;

using DorraBex.Utilities;

namespace DorraBex.Security.Authentication
{
    public class SecurityProfile
    {
        string preferedCredentialsEncoding = "Sha";

        public string PreferedCredentialsFormat
        {
            get
            {
                return preferedCredentialsEncoding;
            }
        }

        public static SecurityProfile Find(IIdentity identity)
        {
            return new SecurityProfile();
        }
    }
}
