using System;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Keeps the service's response text separately in ResponseMessage. The innerException is
    /// passed to the base Exception; the message argument is accepted but never passed to it.
    /// </summary>
    public class ServiceResponseErrorException : Exception
    {
        private string responseMessage;

        public ServiceResponseErrorException(string responseMessage)
        {
            this.responseMessage = responseMessage;
        }
        public ServiceResponseErrorException(string responseMessage, Exception innerException)
            : base((string)null, innerException)
        {
            this.responseMessage = responseMessage;
        }

        public ServiceResponseErrorException(string responseMessage, string message)
        {
            this.responseMessage = responseMessage;
        }

        public string ResponseMessage
        {
            get { return responseMessage; }
        }

        /// <summary>
        /// Returns the base Exception text, which does not include ResponseMessage.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
