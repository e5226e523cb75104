/*
 * A SOAP HTTP client that serves the IClientProtocol calls: each call copies the context's headers
 * onto this object's header members and then runs the base SOAP invoke. Requests are wrapped in
 * ClientProtocolWebRequest, which carries the configured decoding flags and matching
 * Accept-Encoding values. The constructor reflects the header members of the concrete type once
 * and shares them through ClientProtocolUtility.ClientTypeCache.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;
using com.ixveLor.Net;
using com.ixveLor.ServiceModel.Configuration;

namespace com.ixveLor.ServiceModel.Protocols
{
	public class SoapHttpServiceClientProtocol : SoapHttpClientProtocol, IClientProtocol
	{
		public SoapHttpServiceClientProtocol() : base()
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

		protected override WebRequest GetWebRequest(Uri uri)
		{
			ClientProtocolWebRequest baseRequest = new ClientProtocolWebRequest(base.GetWebRequest(uri));
			baseRequest.AutomaticDecodings = mAutomaticDecompression;

			// Each flag set in AutomaticDecompression adds its own Accept-Encoding value.
			if ((mAutomaticDecompression & ContentEncodings.GZip) != 0)
			{
				baseRequest.Headers.Add("Accept-Encoding", "gzip");
			}
			if ((mAutomaticDecompression & ContentEncodings.Deflate) != 0)
			{
				baseRequest.Headers.Add("Accept-Encoding", "deflate");
			}

			return baseRequest;
		}

		private ContentEncodings mAutomaticDecompression;
		public ContentEncodings AutomaticDecompression
		{
			get { return mAutomaticDecompression; }
			set { mAutomaticDecompression = value; }
		}

		#region IClientProtocol Members

		object[] IClientProtocol.Invoke(CallContext callContext, object[] parameters)
		{
			// The cast throws InvalidCastException for a context that is not a SoapCallContext.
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
			return new SoapCallContext(serviceClient, this, methodName);
		}

		#endregion

		private WebServiceClientType mServiceClientType;
	}
}
