namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using System.Windows.Forms;
    using DataModel;
    using Framework.Services;
    using Utilities;

    /// <summary>
    /// Checks that the user wishes to submit
    /// </summary>
    internal class UserConfirmationCheck : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;

        /// <summary>
        /// Initialises a new instance of the <see cref="UserConfirmationCheck"/> class using the provided dialog service
        /// </summary>
        /// <param name="dialogService">The dialog service to use</param>
        public UserConfirmationCheck(IModalDialogService dialogService)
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
            if (exposeMetadata == null)
                throw new ArgumentException(string.Format("Provided Data Model does not implement {0}",
                    typeof(IExposeMetadata).Name));

            // A missing application number throws rather than blocking, so it escapes the chain.
            if (string.IsNullOrEmpty(exposeMetadata.Metadata.ApplicationNumber))
                throw new Exception("Application number is missing, cannot submit");

            var confirmMessage = string.Format("Are you sure you want to submit {0} case {1}?",
                exposeMetadata.Metadata.FormType.GetEnumDescription(), exposeMetadata.Metadata.ApplicationNumber);

            // Only an explicit No cancels. Any other result goes on to submit.
            if (_dialogService.ShowMessageBox(confirmMessage, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
            {
                context.BlockSubmission();
            }
        }
    }
}
