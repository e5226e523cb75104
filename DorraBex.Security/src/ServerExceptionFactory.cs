using System.Runtime.Remoting;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;


namespace DorraBex.Security
{
  /// <summary>
  /// Factory for server exceptions.
  /// </summary>
  public static class ServerExceptionFactory
  {
    /// <summary>
    /// Creates a server exception given the error reference number.
    /// </summary>
    /// <param name="reference">Error reference number</param>
    /// <returns>Server exception.</returns>
    public static ServerException CreateServerException(string reference)
    {
      // The reference goes into the message and into Data under "Reference", so callers can read
      // it without parsing the text.
      ServerException exception = new ServerException(
		    string.Format("The server returned an unexpected error, please contact 'DorraBex' quoting reference '{0:s}' if the problem persists.", reference));

      // Add error reference number for possible future use.
      exception.Data.Add("Reference", reference);

      return exception;
    }

    /// <summary>
    /// Creates a server exception indicating that the server returned an error.
    /// </summary>
    /// <returns>Server exception.</returns>
    public static ServerException CreateServerException()
    {
      // The variant used when the server gave no reference.
      return new ServerException("The server returned an error, please contact 'DorraBex' if the problem persists.");

    }
  }
}
