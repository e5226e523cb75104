using System;

namespace DorraBex.Components.Core.Transport
{
    /// <summary>
    /// Exception to be thrown when a transport is not supplied with its requisite components.
    /// </summary>
    public class NotInitialisedException : Exception
    {
        /// <summary>
        /// Create new exception with message setup in the constructor.
        /// </summary>
        /// <param name="message">A message to tell users of this exception class whats up.</param>
        public NotInitialisedException(string message) : base(message)
        {
        }
    }
}
