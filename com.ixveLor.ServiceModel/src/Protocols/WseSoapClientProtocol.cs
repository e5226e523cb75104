/*
 * WSE 3 counterpart of SoapHttpServiceClientProtocol. It caches the same per-type header
 * reflection in ClientProtocolUtility.ClientTypeCache and serves the same IClientProtocol calls,
 * copying the context's SOAP headers onto this object before running the base invoke. It adds no
 * handling for response compression.
 */
using System;
using System.Web.Services.Protocols;
using Microsoft.Web.Services3;

namespace com.ixveLor.ServiceModel.Protocols
{
	public class WseSoapClientProtocol : WebServicesClientProtocol, IClientProtocol
	{
		private static readonly object sLockObject = new object();

		public WseSoapClientProtocol() : base()
		{
			Type type = this.GetType();

			// The cache is checked first, then checked again under a lock on the Type, so when
			// several first instances of one type are created at once the entry is built only
			// once.
			mServiceClientType = (WebServiceClientType)ClientProtocolUtility.ClientTypeCache[type];
			if (mServiceClientType == null)
			{
				lock (type)
				{
					mServiceClientType = (WebServiceClientType)ClientProtocolUtility.ClientTypeCache[type];
					if (mServiceClientType == null)
					{
						mServiceClientType = new WebServiceClientType(type);
						ClientProtocolUtility.ClientTypeCache[type] = mServiceClientType;
					}
				}
			}
		}

		#region IClientProtocol Members

		object[] IClientProtocol.Invoke(CallContext callContext, object[] parameters)
		{
			// A context that is not a SoapCallContext makes the cast throw InvalidCastException.
			SoapCallContext soapCallContext = (SoapCallContext)callContext;
			soapCallContext.Headers.AssignTo(this);
			return base.Invoke(callContext.MethodName, parameters);
		}

		IAsyncResult IClientProtocol.BeginInvoke(CallContext callContext, object[] parameters, AsyncCallback callback, object asyncState)		
		{
			SoapCallContext soapCallContext = (SoapCallContext)callContext;
			soapCallContext.Headers.AssignTo(this);
			return base.BeginInvoke(callContext.MethodName, parameters, callback, asyncState);
		}

		object[] IClientProtocol.EndInvoke(IAsyncResult asyncResult)		
		{
			return base.EndInvoke(asyncResult);
		}

		CallContext IClientProtocol.CreateCallContext(object serviceClient, string methodName)
		{
			// Pairs the service client with this protocol instance and the method name, which
			// Invoke later passes to the base SOAP call.
			return new SoapCallContext(serviceClient, this, methodName);
		}

		#endregion

		private WebServiceClientType mServiceClientType;
	}
}
