namespace DorraBex.ViewModels.Services.Submission
{
    using System.Windows.Forms;
    using Framework.Services;
    using Security;
    using Security.Principal;

    /// <summary>
    /// Checks that the user has an online authentication
    /// </summary>
    internal class UserAuthenticationCheck : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;

        /// <summary>
        /// Initialises a new instance of the <see cref="UserAuthenticationCheck"/> class using the provided dialog service
        /// </summary>
        /// <param name="dialogService">The dialog service to use</param>
        public UserAuthenticationCheck(IModalDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        /// <summary>
        /// Handles the applicable submission step
        /// </summary>
        /// <param name="context">The FormSubmissionContext</param>
        public void Handle(FormSubmissionContext context)
        {
            // Only an online-authenticated identity may submit. An offline login gets the same
            // message as having no connection.
            if (UserContext.CurrentIdentity.AuthenticationType.Equals(NrIdentity.AuthenticationTypeOnline)) return;

            context.BlockSubmission();
            _dialogService.ShowMessageBox(
                ApplicationStrings.Messages.SubmissionNoInternet,
                MessageBoxButtons.OK,
                MessageBoxIcon.None);
        }
    }
}
