using System.Collections.ObjectModel;

namespace DorraBex.Security.Authentication.Offline
{
    /// <summary>
    /// The layers of credentials a user passes in turn to sign in offline: the key each layer
    /// yields is needed, with the next layer's credentials, to open that layer.
    /// </summary>
    public class CredentialsChain : Collection<CredentialsLayer>
    {
    }
}
