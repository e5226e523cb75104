/*
 * Event data carrying the CallContext of the call that raised a WebClientProtocolHandler event; a
 * null context is rejected.
 */
using System;

namespace com.ixveLor.ServiceModel.Protocols
{
	public class WebClientProtocolEventArgs : EventArgs
	{
		public WebClientProtocolEventArgs(CallContext callContext)
		{
			if (callContext == null)
				throw new ArgumentNullException("callContext");

			mCallContext = callContext;
		}

		private CallContext mCallContext;
		public CallContext CallContext
		{
			get { return mCallContext; }
		}
	}
}
