/*
 * Holds the one process-wide ClientTypeCache, created when the class is first initialized and
 * shared by all protocol code.
 */
using System.Web.Services.Protocols;

namespace com.ixveLor.ServiceModel.Protocols {
	internal sealed class ClientProtocolUtility {
		private ClientProtocolUtility() {
		}

		private static ClientTypeCache mCache = new ClientTypeCache();
		internal static ClientTypeCache ClientTypeCache {
			get {
				return( mCache );
			}
		}
	}
}
