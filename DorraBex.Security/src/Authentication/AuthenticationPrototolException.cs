/*
 * Exception raised when a protocol step such as session-key decryption fails after the credentials
 * were accepted.
 */
using System;
using System.Runtime.Serialization;

namespace DorraBex.Security.Authentication
{
	public class AuthenticationPrototolException : Exception
	{
		public AuthenticationPrototolException()
		{
		}

		public AuthenticationPrototolException(string message) : base(message)
		{
		}

		protected AuthenticationPrototolException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
