/*
 * Client call contract: create a call context for a named method of a service client, then invoke
 * it synchronously or through paired Begin/End calls.
 */
namespace com.ixveLor.ServiceModel.Protocols
{
	using System;

	public interface IClientProtocol
	{
		object[] Invoke(CallContext callContext, object[] parameters);

		IAsyncResult BeginInvoke(CallContext callContext, object[] parameters, AsyncCallback callback, object asyncState);

		object[] EndInvoke(IAsyncResult asyncResult);

		CallContext CreateCallContext(object serviceClient, string methodName);
	}
}
