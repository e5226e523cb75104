/*
 * Exception for failed or rejected Intermediary Platform calls that keeps the service code and
 * detailed message alongside the message. WriteStandardLogging warns with the code and message,
 * then the detailed message when it is not blank, then the full exception text.
 */
using System;

using DorraBex.Utilities.Logging;

namespace DorraBex.RemoteServices.IntermediaryPlatform
{
  public class IntermediaryPlatformException : Exception
  {
    public IntermediaryPlatformException(string code, string message, string detailedMessage)
      : base(message)
    {
      Code = code;
      DetailedMessage = detailedMessage;
    }

    public string Code { get; set; }
    public string DetailedMessage { get; set; }

    public void WriteStandardLogging()
    {
      Logging.Log.WarnFormat("Call to Intermediary Platform Failed: {0} - {1}", Code, Message);

      if (!string.IsNullOrWhiteSpace(DetailedMessage))
      {
        Logging.Log.Warn(DetailedMessage);
      }

      Logging.Log.Warn(ToString());
    }

  }
}
