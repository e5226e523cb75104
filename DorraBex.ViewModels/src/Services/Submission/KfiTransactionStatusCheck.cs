/*
 * Validates the KFI service's reply after sending. Unless the response already holds an exception,
 * it reads the status and the data flag; on any problem it logs the detail and stores a generic
 * FormProcessingException on the response for the later steps.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using Utilities.Exceptions;
    using Utilities.Logging;

    internal class KfiTransactionStatusCheck : IFormSubmissionHandler
    {
        private const int Ok = 0;

        public void Handle(FormSubmissionContext context)
        {
            if (context.SubmissionResponse.HasException) return;

            var kfiResponse = new KfiResponse(context.SubmissionResponse.Result);

            string errorMessage = null;

            // Error cases
            if (kfiResponse.Status == null)
            {
                errorMessage = "Request for KFI returned a response without a status code";
            }
            else
            {
                if (!int.TryParse(kfiResponse.Status, out var statusCode))
                {
                    errorMessage = "Request for KFI returned a response without a numeric status code";
                }
                // Example: status "0" with data leaves no error and the method returns; status "3"
                // gives "non-OK status code: 3".
                if (statusCode == Ok && !kfiResponse.HasData)
                {
                    errorMessage = "Request for KFI returned an OK status but no data";
                }
                else if (statusCode != Ok)
                {
                    errorMessage = "Request for KFI returned a non-OK status code: " + statusCode;
                }
            }

            // Only an OK status with data counts as success here.
            if (string.IsNullOrEmpty(errorMessage)) return;

            Logging.Log.Error(errorMessage);
            // The user sees only this generic text, through HandleSubmissionExceptions; the
            // specific reason goes only to the log.
            context.SubmissionResponse.Exception =
                new FormProcessingException(
                    "We are currently unable to process this Illustration request. Please try again later.", ExceptionSource.Remote);
        }
    }
}
