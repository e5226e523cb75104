namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using System.Windows.Forms;
    using DataModel;
    using Framework.Services;
    using DorraBex.Shared.Utilities;

    /// <summary>
    /// Checks that the form version does not invalidate it for submission
    /// </summary>
    internal class FormVersionCheck : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;

        /// <summary>
        /// Initialises a new instance of the <see cref="FormVersionCheck"/> class using the provided dialog service
        /// </summary>
        /// <param name="dialogService">The dialog service to use</param>
        public FormVersionCheck(IModalDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        /// <summary>
        /// Handles the applicable submission step
        /// </summary>
        /// <param name="context">The FormSubmissionContext</param>
        public void Handle(FormSubmissionContext context)
        {
            var exposeMetadata = context.FormModel as IExposeMetadata;
            // Forms without metadata or without a recorded version skip this check. An unparsable
            // version string throws from the Version constructor.
            if (exposeMetadata == null || string.IsNullOrWhiteSpace(exposeMetadata.Metadata.ModifiedInVersion)) return;

            var formVersion = new Version(exposeMetadata.Metadata.ModifiedInVersion);
            var clientVersion = SystemOptions.ProductVersion;

            // A form whose version is equal to or newer than the running client passes. For
            // example, a form at 2.1 on a 2.3 client is blocked.
            if (formVersion >= clientVersion) return;

            context.BlockSubmission();
            _dialogService.ShowMessageBox("Form version is invalid, please open and review before submitting", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
    }
}
