/*
 * Signals a name or value lookup on the run-time enumerations before they have been built. It
 * derives from Exception rather than ApplicationException, so AuditEnumBuilder's catch blocks let
 * it through without wrapping it.
 */
using System;
using System.Runtime.Serialization;

namespace DorraBex.Offline.Auditing
{
    [Serializable]
    public class EnumerationNotConstructedException : Exception
    {
        public EnumerationNotConstructedException()
            : base("The enumeration you are trying to access has not been constructed")
        { }

        public EnumerationNotConstructedException(string message)
            : base(message)
        { }

        public EnumerationNotConstructedException(string message, Exception innerException)
            : base(message, innerException)
        { }

        protected EnumerationNotConstructedException(SerializationInfo info, StreamingContext context) : base(info, context) 
        { }
    }
}
