/*
 * Joins the framework's HttpPostClientProtocol with IClientProtocol through explicit interface
 * members, reachable only through an IClientProtocol reference; each of them throws
 * NotImplementedException, so a ServiceClient using this protocol gets that exception from its
 * first CreateCallContext call.
 */
using System;
using System.Web.Services.Protocols;

namespace com.ixveLor.ServiceModel.Protocols {
	public class HttpPostServiceClientProtocol : HttpPostClientProtocol, IClientProtocol {
		object[] IClientProtocol.Invoke( CallContext callContext, object[] parameters ) {
			throw new NotImplementedException();
		}

		IAsyncResult IClientProtocol.BeginInvoke( CallContext callContext, object[] parameters, AsyncCallback callback, object asyncState ) {
			throw new NotImplementedException();
		}

		object[] IClientProtocol.EndInvoke( IAsyncResult asyncResult ) {
			throw new NotImplementedException();
		}

		CallContext IClientProtocol.CreateCallContext( object serviceClient, string methodName ) {
			throw new NotImplementedException();
		}
	}
}
