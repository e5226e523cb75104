namespace com.ixveLor.ApplicationUpdate
{
    using System;

    /// <summary>
    /// HttpDownloadException
    /// </summary>
    [Serializable()]
    public class HttpDownloadException : Exception
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public HttpDownloadException()
        {
        }

        /// <summary>
        /// .ctor
        /// </summary>
        public HttpDownloadException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// .ctor
        /// </summary>
        public HttpDownloadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// .ctor
        /// </summary>
        protected HttpDownloadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
