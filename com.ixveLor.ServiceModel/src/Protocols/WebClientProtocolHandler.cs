/*
 * Handles the stages of a client call. Initialize applies the web configuration for the service
 * client's type and method to the protocol, then raises the Initialize event. Completed and Failed
 * each raise their own event, and a failure with no subscribers is rethrown wrapped in
 * ClientProtocolException. Default is a shared instance.
 */
using System;
using System.Web.Services.Configuration;
using System.Web.Services.Protocols;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Configuration;
using com.ixveLor.ServiceModel.Configuration;

namespace com.ixveLor.ServiceModel.Protocols
{
	public class WebClientProtocolHandler : IClientProtocolHandler
	{
		#region IClientProtocolHandler Members

		void IClientProtocolHandler.Completed(CallContext callContext)
		{
			OnCompleted(callContext);
		}

		void IClientProtocolHandler.Failed(CallContext callContext)
		{
			OnFailed(callContext);
		}

		void IClientProtocolHandler.Initialize(CallContext callContext)
		{
			if (callContext == null)
				throw new ArgumentNullException("callContext");

			IClientProtocol clientProtocol = callContext.ClientProtocol;

			if (clientProtocol != null)
			{
				WebConfiguration wsConfiguration = ServiceConfiguration.Web.GetConfiguration(callContext.ServiceClient.GetType(), callContext.MethodName);
				if (wsConfiguration != null)
				{
					// Each cast gives null unless the protocol derives from that class, and each
					// Configure overload returns on null. A protocol therefore receives the
					// settings of every layer it derives from, base class first.
					Configure(callContext.ClientProtocol as WebClientProtocol, wsConfiguration);
					Configure(callContext.ClientProtocol as HttpWebClientProtocol, wsConfiguration);
					Configure(callContext.ClientProtocol as SoapHttpClientProtocol, wsConfiguration);
					Configure(callContext.ClientProtocol as WseSoapClientProtocol, wsConfiguration);
				}
			}

			// This runs whether or not a protocol was present or configuration was found.
			OnInitialize(callContext);
		}

		#endregion

		public event WebClientProtocolEventHandler Completed;

		protected virtual void OnInitialize(CallContext callContext)
		{
			if (Initialize != null)
			{
				Initialize(this, new WebClientProtocolEventArgs(callContext));
			}
		}

		protected virtual void OnFailed(CallContext callContext)
		{
			// Subscribers take over failure handling. With none, a recorded FailureException is
			// thrown wrapped; with no exception recorded, nothing happens.
			if (Failed != null)
			{
				Failed(this, new WebClientProtocolEventArgs(callContext));
			}
			else if (callContext.FailureException != null)
			{
				throw new ClientProtocolException("Call failure: " + callContext.FailureException.Message, callContext.FailureException);
			}
		}

		protected virtual void OnCompleted(CallContext callContext)
		{
			if (Completed != null)
			{
				Completed(this, new WebClientProtocolEventArgs(callContext));
			}
		}

		public event WebClientProtocolEventHandler Failed;

		public event WebClientProtocolEventHandler Initialize;

		#region Protocol Configuration

		private void Configure(WebClientProtocol protocolObject, WebConfiguration configuration)
		{
			if (protocolObject == null)
				return;

			// Credentials, timeout and PreAuthenticate are always overwritten. The URL is set only
			// when the configured one is not empty, so an empty value keeps the protocol's own
			// URL.
			protocolObject.Credentials = configuration.Credentials;
			protocolObject.Timeout = configuration.Timeout;
			if (configuration.Url.Length > 0)
				protocolObject.Url = configuration.Url;
			protocolObject.PreAuthenticate = configuration.PreAuthenticate;
		}

		private void Configure(HttpWebClientProtocol protocolObject, WebConfiguration configuration)
		{
			if (protocolObject == null)
				return;

			protocolObject.UserAgent = configuration.UserAgent;
		}

		private void Configure(SoapHttpClientProtocol protocolObject, WebConfiguration configuration)
		{
			if (protocolObject == null)
				return;

			// Only SoapHttpServiceClientProtocol has AutomaticDecompression, so other SOAP
			// protocols get nothing here.
			SoapHttpServiceClientProtocol serviceClientProtocol = protocolObject as SoapHttpServiceClientProtocol;
			if (serviceClientProtocol != null)
			{
				serviceClientProtocol.AutomaticDecompression = configuration.AutomaticDecompression;
			}
		}

		private void Configure(WebServicesClientProtocol protocolObject, WebConfiguration configuration)
		{
			if (protocolObject == null)
				return;

			// The URL is set again through this type, with the same rule: an empty configured URL
			// leaves it unchanged.
			if (configuration.Url.Length > 0)
				protocolObject.Url = configuration.Url;
		}
		#endregion

		public static readonly WebClientProtocolHandler Default = new WebClientProtocolHandler();
	}
}
