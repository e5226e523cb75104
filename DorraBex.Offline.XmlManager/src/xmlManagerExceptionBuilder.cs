/*
 * Static factory methods build this library's exceptions, so callers only see Exception or
 * XmlManagerException while the null-reference type stays internal to the assembly.
 */
using System;

namespace DorraBex.Offline.XmlManager
{
	public class XmlManagerExceptionBuilder
	{
		public static Exception XmlManagerNullReferenceException(string message)
		{
			return new XmlManagerNullReferenceException(message);
		}

		public static Exception XmlManagerNullReferenceException(string message, Exception innerException)
		{
			return new XmlManagerNullReferenceException(message, innerException);
		}

		public static XmlManagerException XmlManagerNotLoadedException()
		{
			// Returns the exception without throwing it; the caller must throw the result.
			return new XmlManagerException("This action is invalid before xmlManager has been loaded");
		}

    }

	internal class XmlManagerNullReferenceException : Exception
	{
		public XmlManagerNullReferenceException(string message)
			: base (message)
		{
		}

		public XmlManagerNullReferenceException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	public class XmlManagerException : ApplicationException
	{
		public XmlManagerException(string message)
			: base(message)
		{
		}

		public XmlManagerException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
