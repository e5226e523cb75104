using System;

namespace com.ixveLor.ServiceModel.Protocols {
	/// <summary>
	/// Thrown when a web service call fails in the underlying protocol, for example when the
	/// server cannot be reached; the cause is the inner exception.
	/// </summary>
	public class ClientProtocolException : Exception {
		public ClientProtocolException( string message ) : base( message ) {
		}

		public ClientProtocolException( string message, Exception innerException ) : base( message, innerException ) {
		}
	}
}
