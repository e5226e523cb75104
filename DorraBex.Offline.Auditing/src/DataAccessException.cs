/*
 * Exception that AuditEnumBuilder raises in place of an ApplicationException, such as a
 * ReaderWriterLock timeout, with its message built from a fixed sentence.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace DorraBex.Offline.Auditing
{
    [Serializable]
    public class DataAccessException : Exception
    {
        public DataAccessException()
            : base()
        { }

        /// <summary>
        /// The argument names the access kind, not the whole message: "read" gives "The requested
        /// data item is locked for read access by another Thread".
        /// </summary>
        public DataAccessException(string message)
            : base(string.Format("The requested data item is locked for {0} access by another Thread", message))
        { }

        public DataAccessException(string message, Exception innerException)
            : base(string.Format("The requested data item is locked for {0} access by another Thread", message), innerException)
        { }

        protected DataAccessException(SerializationInfo info, StreamingContext context) : base(info, context) 
        { }
    }
}
