/*
 * Reports a failed submission to the user: when the response holds an exception, it is logged and
 * one error dialog is shown, with text chosen by the exception's type. It does not block the
 * pipeline, so the metadata step after it still records the failure.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using System.Windows.Forms;
    using com.ixveLor.ServiceModel.Protocols;
    using Framework.Services;
    using Utilities.Exceptions;
    using Utilities.Logging;

    internal class HandleSubmissionExceptions : IFormSubmissionHandler
    {
        private const string WithdrawnProductErrorMessage =
            "The product you had selected is no longer available, please select another one.";

        private readonly IModalDialogService _dialogService;

        public HandleSubmissionExceptions(IModalDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public void Handle(FormSubmissionContext context)
        {
            if (!context.SubmissionResponse.HasException) return;

            var exception = context.SubmissionResponse.Exception;

            Logging.Log.Error(exception.Message, exception);

            // The type tests run in order and 'is' also matches subclasses, so the first matching
            // branch wins; any other type gets the generic message.
            if (exception is ClientProtocolException)
            {
                var message = string.Format(
                    "Connection Error{0}{0}To recover, please re-submit the case again",
                    Environment.NewLine);

                _dialogService.ShowMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (exception is FormProcessingException)
            {
                // {0} is the newline, used twice to make a blank line, and {1} shows the
                // exception's own text to the user, for example the generic message that
                // KfiTransactionStatusCheck stores.
                var message = string.Format(
                    "Form Submission Failed.{0}{0}{1}",
                    Environment.NewLine,
                    exception.Message);

                _dialogService.ShowMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (exception is WithdrawnProductException)
            {
                _dialogService.ShowMessageBox(WithdrawnProductErrorMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                _dialogService.ShowMessageBox("An error has occurred. You cannot submit your application at this time.", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }
}
