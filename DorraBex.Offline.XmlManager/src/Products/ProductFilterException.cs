/*
 * Defines an ApplicationException subtype whose three constructors mirror the base ones; being
 * internal, only this assembly can create it.
 */
using System;

namespace DorraBex.Offline.XmlManager.Products
{
	/// <summary>
	/// Exception related to ProductFilter
	/// </summary>
	public class ProductFilterException : ApplicationException
	{
		internal ProductFilterException()
		  : base()
		{
		}

		internal ProductFilterException(String message)
      : base(message)
    {
    }

		internal ProductFilterException(String message, Exception cause)
      : base(message, cause)
    {
    }
	}
}
