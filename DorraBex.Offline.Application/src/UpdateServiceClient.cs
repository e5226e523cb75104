/*
 * Asks the update service whether an update is required for a version and manifest id. It creates
 * a fresh service client from the shared factory on every call.
 */
using com.ixveLor.ServiceModel;
using DorraBex.Offline.Forms.Shared.UpdateService;

namespace DorraBex.Offline.Application
{
	public sealed class UpdateServiceClient
	{
		// fields
		private IUpdateService updateResolver;

		// methods
		private void InitializeWebClient()
		{
			// An empty endpoint key is passed, so the factory picks the endpoint.
			string endPointConfigurationKey = string.Empty;
			this.updateResolver = (IUpdateService) ServiceClientFactory.Factory.CreateServiceClient(endPointConfigurationKey, typeof(IUpdateService));
		}
        
		public bool UpdateRequired(string version, string currentManifestId)
		{
			// The client is rebuilt on each call rather than cached, so no connection state is
			// carried between calls.
			InitializeWebClient();	
			return this.updateResolver.UpdateRequired(version, currentManifestId);

		}


	}//end of class UpdateServiceClient
}
