/*
 * A submission step that blocks the send and shows a warning when the form model reports errors; a
 * form without errors passes through untouched.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System.Windows.Forms;
    using Framework.Services;

    /// <summary>
    /// Stops a form that still has errors from being sent.
    /// </summary>
    internal class DataModelIsValidCheck : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;

        public DataModelIsValidCheck(IModalDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public void Handle(FormSubmissionContext context)
        {
            if (!context.FormModel.HasErrors) return;

            // The block is set before the message, so the send stays stopped whatever happens in
            // the OK-only dialog.
            context.BlockSubmission();
            _dialogService.ShowMessageBox(
                "The application is not complete. Please correct the highlighted fields before submitting.",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }
    }
}
