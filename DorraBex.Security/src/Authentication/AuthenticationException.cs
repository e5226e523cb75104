/*
 * Carries an AuthenticationExceptionStatus with the message so callers can branch on the reason.
 * The message-only constructor leaves Status at the enum's default value.
 */
using System;

namespace DorraBex.Security.Authentication
{
	public class AuthenticationException : System.Exception
	{
		public AuthenticationException(string message) : base(message)
		{
		}

		public AuthenticationException(AuthenticationExceptionStatus status, string message) : base(message)
		{
			this.status = status;
		}

		/// <summary>
		/// The message falls back to the inner exception's message, then to an empty string.
		/// </summary>
		public AuthenticationException(AuthenticationExceptionStatus status, string message, Exception innerException) : 
			base(message != null ? 
				message : (innerException != null ? innerException.Message : string.Empty), innerException)
		{
			this.status = status;
		}

		/// <summary>
		/// The message is the status name only for a defined member; a combined flag value with no
		/// member of its own gets an empty message.
		/// </summary>
		public AuthenticationException(AuthenticationExceptionStatus status) : 
			base(Enum.IsDefined(typeof(AuthenticationExceptionStatus), status) == true ? status.ToString() : "")
		{
			this.status = status;
		}

        public AuthenticationExceptionStatus Status { get { return status; } }

		private AuthenticationExceptionStatus status;
	}
}
