/*
 * Abstract ServiceClient subclass that only re-declares CreateClientProtocol as abstract.
 */
using System.Web.Services;
using com.ixveLor.ServiceModel.Protocols;

namespace com.ixveLor.ServiceModel {
	public abstract class ServiceClientWse : ServiceClient { 
		protected ServiceClientWse() {
		}

		protected abstract override IClientProtocol CreateClientProtocol();
	}
}
