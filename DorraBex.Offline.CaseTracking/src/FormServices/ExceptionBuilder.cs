/*
 * Builds the exceptions used by the form services. Each static method returns an exception rather
 * than throwing it, so callers write throw ExceptionBuilder.X(). Each one carries a fixed
 * user-facing message and an ExceptionSource. Most use the FormsEngine source;
 * ServiceResponseNullException uses IntraBank, and the FormProcessingException overload lets the
 * caller choose the source.
 */
using System;
using DorraBex.Utilities.Exceptions;

namespace DorraBex.Offline.CaseTracking.FormServices
{
	public class ExceptionBuilder
	{
		/// <summary>
		/// The constructor does nothing, since every member is static.
		/// </summary>
		public ExceptionBuilder() {}

        public static Exception DownloadKfiException(FormInfo formInfo)
        {
            // The FormInfo text comes from its ToString call and is placed after the fixed prefix.
            return new FormProcessingException(String.Format("An error occurred downloading Illustration: {0:s}", formInfo.ToString()), ExceptionSource.FormsEngine);
        }

        public static Exception InternetUnavailableException()
        {
            return new FormProcessingException("Internet connection is not available", ExceptionSource.FormsEngine);
        }

        public static Exception UserNotAuthorisedException()
        {
            return new FormProcessingException("User is not authorised", ExceptionSource.FormsEngine);
        }

        public static Exception UserNotAuthorisedException(string message)
        {
            // This overload uses the caller's message in place of the fixed authorisation text.
            return new FormProcessingException(message, ExceptionSource.FormsEngine);
        }

        public static Exception ApplicationOutOfDateException()
        {
            return new FormProcessingException("An application update is pending or restart required", ExceptionSource.FormsEngine);
        }

        public static Exception SearchNodeNotFoundException(FormInfo formInfo)
        {
            return new FormProcessingException(String.Format("Search index node not found for form \"{0:s}\"", formInfo), ExceptionSource.FormsEngine);
        }

        public static Exception FormNotFoundException(FormInfo formInfo)
        {
            return new FormProcessingException(string.Format("Form not found in storage: {0:s}", formInfo.ToString()), ExceptionSource.FormsEngine);
        }

        public static Exception PdfException(string message)
        {
            return new FormProcessingException(message, ExceptionSource.FormsEngine);
        }

        public static Exception ServiceResponseNullException()
        {
            return new FormProcessingException("Service returned a null response", ExceptionSource.IntraBank);
        }

        public static Exception FormProcessingException(string responseMessage, ExceptionSource source)
        {
            return new FormProcessingException(responseMessage, source);
        }

        public static Exception ServiceUnavailableException()
        {
            return new FormProcessingException("Service is not available", ExceptionSource.FormsEngine);
        }

        public static Exception InvalidResponseException()
        {
            return new DorraBex.Utilities.Exceptions.FormProcessingException("Invalid or unexpected response message", ExceptionSource.FormsEngine);
        }

        public static Exception InvalidFormVersionException(string version)
        {
            // Both version exceptions pass the version as a separate argument as well as putting
            // it in the message.
            return new InvalidFormVersionException(String.Format("This form version is no longer supported. Please update your client to {0}, edit the form and re-submit", version), version);
        }

        public static Exception InvalidCaseTrackVersionException(string version)
        {
            return new InvalidFormVersionException(String.Format("This client version is no longer supported. Please update your client to {0}.", version), version);
        }

        internal static Exception AuthenticatedOfflineException()
        {
            // Environment.NewLine splits the message into two lines, and the internal modifier
            // limits use to this assembly.
            return new FormProcessingException(String.Format("We are unable to identify your internet connection, please log out and back into CaseDesk.{0}You will then be able to submit your case from the case management grid.", Environment.NewLine), ExceptionSource.FormsEngine);
        }
    }
}
