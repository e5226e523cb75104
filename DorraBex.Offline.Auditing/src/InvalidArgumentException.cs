/*
 * Reports bad input to the auditing classes, such as an undefined enumeration value or a
 * non-AuditEvent added to a collection. Being a plain Exception, it reaches callers without being
 * wrapped in DataAccessException.
 */
using System;
using System.Runtime.Serialization;

namespace DorraBex.Offline.Auditing
{
    [Serializable]
    public class InvalidArgumentException : Exception
    {
        public InvalidArgumentException()
            : base("An invalid argument has been supplied")
        { }

        public InvalidArgumentException(string message)
            : base(message)
        { }

        public InvalidArgumentException(string message, Exception innerException)
            : base(message, innerException)
        { }

        protected InvalidArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) 
        { }
    }
}
