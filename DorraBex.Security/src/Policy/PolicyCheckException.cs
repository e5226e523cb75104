using System;
using System.Runtime.Serialization;

namespace DorraBex.Security.Policy
{
    /// <summary>
    /// Represents an exception indicating that a policy check failed in 
    /// a more critical manner.
    /// </summary>
    public class PolicyCheckException : Exception
    {
        /// <summary>
        /// Initializes an empty exception.
        /// </summary>
        public PolicyCheckException()
        {
        }

        /// <summary>
        /// Initializes the exception with a message.
        /// </summary>
        /// <param name="message"></param>
        public PolicyCheckException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes the exception with a message.
        /// </summary>
        /// <param name="message"></param>
        public PolicyCheckException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes the exception for deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected PolicyCheckException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
