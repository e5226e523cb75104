namespace DorraBex.ViewModels.Services.Submission
{
    using System.Windows.Forms;
    using Framework.Services;
    using DorraBex.Shared.Utilities;

    /// <summary>
    /// Checks that there is a network connection
    /// </summary>
    internal class NetworkStatusCheck : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;

        /// <summary>
        /// Initialises a new instance of the <see cref="NetworkStatusCheck"/> class using the provided dialog service
        /// </summary>
        /// <param name="dialogService">The dialog service to use</param>
        public NetworkStatusCheck(IModalDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        /// <summary>
        /// Handles the applicable submission step
        /// </summary>
        /// <param name="context">The FormSubmissionContext</param>
        public void Handle(FormSubmissionContext context)
        {
            // If a connection exists the check passes silently. Otherwise the chain stops before
            // anything is sent.
            if (NetworkApplicationManager.IsConnected) return;

            context.BlockSubmission();
            _dialogService.ShowMessageBox(
                ApplicationStrings.Messages.SubmissionNoInternet,
                MessageBoxButtons.OK,
                MessageBoxIcon.None);
        }
    }
}
