using System.Collections.ObjectModel;
using DorraBex.Security.Credentials;

namespace DorraBex.Security.Authentication.Offline
{
    /// <summary>
    /// One layer of a <see cref="CredentialsChain"/>: credentials any one of which opens the layer.
    /// </summary>
    public class CredentialsLayer : Collection<ICredential>
    {
    }
}
