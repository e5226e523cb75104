/*
 * A submission step that, after a send without an exception, hands the saved illustration PDF's
 * path to Process.Start, or shows an error when the file is missing.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System.Diagnostics;
    using System.Windows.Forms;
    using DataModel;
    using Extensions;
    using Framework.Services;

    /// <summary>
    /// Opens the illustration document saved by the earlier step.
    /// </summary>
    internal class OpenKfiPdfAction : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;

        public OpenKfiPdfAction(IModalDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public void Handle(FormSubmissionContext context)
        {
            // SubmissionResponse must be set before this step runs; a failed send leaves nothing
            // to open.
            if (context.SubmissionResponse.HasException) return;

            // The cast requires the form model to expose metadata, which gives the PDF's location.
            var pdf = ((IExposeMetadata)context.FormModel).Metadata.GetKfiPdfLocation();
            if (!pdf.Exists)
            {
                _dialogService.ShowMessageBox("The Illustration document could not be found.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Process.Start(pdf.FullName);
        }
    }
}
