/*
 * Thrown, through ExceptionBuilder, when the server reports a minimum supported client version.
 */
using System;

namespace com.ixveLor.ServiceModel.Protocols {
	public class InvalidVersionException : Exception {
		public InvalidVersionException( string message ) : base( message ) {
		}
	}
}
