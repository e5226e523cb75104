/*
 * Fetches update details for an application version and manifest id through a service client from
 * a shared factory, returning the service's array unchanged.
 */
#region using

using DorraBex.Offline.Forms.Shared.UpdateService;

using com.ixveLor.ServiceModel;

#endregion

namespace com.ixveLor.ApplicationUpdate.Facade
{
    public sealed class UpdateServiceClient 
    {
        public string[] GetUpdates(string version, string currentManifestId)
        {
            var svc = (IUpdateService)ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(IUpdateService));

            return svc.GetUpdates(version, currentManifestId);
        }
    }
}
