using System;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// A product download or patch at logon that could not be completed (ProductExceptionFactory).
    /// </summary>
    public class ProductUpdateException : Exception
    {
        public ProductUpdateException(string message) : base(message)
        {
        }

        public ProductUpdateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
