/*
 * Tags an authenticator type with the moniker string written before its data.
 */
using System;

namespace DorraBex.Security.Authentication
{
	[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class)]
	public sealed class AuthenticatorAttribute : Attribute
	{
		public AuthenticatorAttribute(String moniker)
		{
			this.moniker = moniker;
		}

		public string Moniker { get { return moniker; } }

		/// <summary>
		/// Looks only at attributes declared on the type itself, not inherited ones; returns null
		/// when there is none.
		/// </summary>
		public static AuthenticatorAttribute Find(Type type)
		{
			if (type == null) 
			{
				throw new ArgumentNullException("type");
			}

			object[] attributes = type.GetCustomAttributes(typeof(AuthenticatorAttribute), false);
			if (attributes.Length == 0)
			{
				return null;
			}

			return (AuthenticatorAttribute) attributes[0];
		}

		private string moniker;
	}
}
