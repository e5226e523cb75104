namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using System.Windows.Forms;
    using DataModel;
    using Framework.Services;
    using Utilities;

    /// <summary>
    /// Displays a success message to the user
    /// </summary>
    internal class ThankUserAction : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;

        /// <summary>
        /// Initialises a new instance of the <see cref="ThankUserAction"/> class using the provided dialog service
        /// </summary>
        /// <param name="dialogService">The dialog service to use</param>
        public ThankUserAction(IModalDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        /// <summary>
        /// Handles the applicable submission step
        /// </summary>
        /// <param name="context">The FormSubmissionContext</param>
        public void Handle(FormSubmissionContext context)
        {
            // This runs last, after the metadata step, which blocks on failure. So the thanks is
            // only shown when the status is not failed.
            var exposeMetadata = context.FormModel as IExposeMetadata;
            if (exposeMetadata == null)
                throw new ArgumentException(string.Format("Provided Data Model does not implement {0}",
                    typeof(IExposeMetadata).Name));

            // The form type's description fills the sentence, for example "Thank you for
            // submitting your Illustration."
            var message = string.Format("Thank you for submitting your {0}.",
                exposeMetadata.Metadata.FormType.GetEnumDescription());

            _dialogService.ShowMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
