using System;
using System.Web.Services.Protocols;
using System.Xml;

namespace DorraBex.Utilities.Exceptions
{
    /// <summary>
    /// An unexpected server error that carries the reference the server logged it under, taken from
    /// a SOAP fault's detail or from an error document (a "reference" element in either).
    /// </summary>
    public class ServerReferenceException : Exception
    {
        private readonly string _reference;

        public ServerReferenceException(string message, string reference, Exception innerException)
            : base(message, innerException)
        {
            _reference = reference;
        }

        public string Reference
        {
            get { return _reference; }
        }

        public static bool CanCreateFrom(SoapException exception)
        {
            return exception.Detail != null && exception.Detail.SelectSingleNode("reference") != null;
        }

        public static ServerReferenceException CreateFrom(SoapException exception)
        {
            return new ServerReferenceException(exception.Message, exception.Detail.SelectSingleNode("reference").InnerText, exception);
        }

        public static bool CanCreateFrom(XmlDocument errorDocument)
        {
            return errorDocument.SelectSingleNode("/error/reference") != null;
        }

        public static ServerReferenceException CreateFrom(XmlDocument errorDocument)
        {
            XmlNode message = errorDocument.SelectSingleNode("/error/message");
            return new ServerReferenceException(message != null ? message.InnerText : "Server error",
                errorDocument.SelectSingleNode("/error/reference").InnerText, null);
        }
    }
}
