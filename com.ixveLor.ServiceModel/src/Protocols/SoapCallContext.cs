/*
 * Call context for SOAP protocols that also carries a SoapHeaderCollection. The header members
 * come from the WebServiceClientType cached under the protocol's runtime type, and when nothing is
 * cached for that type the collection is built over an empty member list.
 */
using com.ixveLor.ServiceModel;

namespace com.ixveLor.ServiceModel.Protocols {
	public class SoapCallContext : CallContext {
		public SoapCallContext( object service, IClientProtocol protocol, string methodName ) : base( service, protocol, methodName ) {
			WebServiceClientType client = (WebServiceClientType)ClientProtocolUtility.ClientTypeCache[protocol.GetType()];
			if( client != null ) {
				mHeaders = new SoapHeaderCollection( client.HeaderMembers );
			}
			else {
				mHeaders = new SoapHeaderCollection( MemberInfoArrayList.Empty );
			}
		}

		public SoapHeaderCollection Headers {
			get {
				return( mHeaders );
			}
		}

		private SoapHeaderCollection mHeaders;
	}
}
