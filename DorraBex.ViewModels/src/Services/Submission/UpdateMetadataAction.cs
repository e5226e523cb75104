/*
 * Records the submission outcome in the form's metadata and saves it. A response exception gives
 * SubmittedFailed; a success gives SubmittedNewCase for KfiT7 forms and SubmittedSuccess
 * otherwise. Success also sets the summary status to OfferAvailable, while failure cancels the
 * context so the closing thank-you or PDF step is skipped.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using DataModel;
    using DataModel.Enums;
    using DorraBex.Shared.Utilities.Enums;

    /// <summary>
    /// Updates the forms metadata
    /// </summary>
    internal class UpdateMetadataAction : IFormSubmissionHandler
    {
        private readonly LocalStorageService _storageService;

        /// <summary>
        /// Initialises a new instance of the <see cref="UpdateMetadataAction"/> class using the provided storage service
        /// </summary>
        /// <param name="storageService">The storage service to use</param>
        public UpdateMetadataAction(LocalStorageService storageService)
        {
            _storageService = storageService;
        }

        /// <summary>
        /// Handles the applicable submission step
        /// </summary>
        /// <param name="context">The FormSubmissionContext</param>
        public void Handle(FormSubmissionContext context)
        {
            var exposeMetadata = context.FormModel as IExposeMetadata;
            if (exposeMetadata == null)
                throw new ArgumentException(
                    string.Format("Provided Data Model does not implement {0}, metadata cannot be updated",
                        typeof(IExposeMetadata).Name));

            // This relies on SubmitFormAction having set SubmissionResponse; a null response here
            // throws.
            if (context.SubmissionResponse.HasException)
            {
                exposeMetadata.Metadata.TransactionStatus = TransactionStatus.SubmittedFailed;
            }
            else
            {
                if (exposeMetadata.Metadata.FormType == FormType.KfiT7)
                    exposeMetadata.Metadata.TransactionStatus = TransactionStatus.SubmittedNewCase;
                else
                    exposeMetadata.Metadata.TransactionStatus = TransactionStatus.SubmittedSuccess;
            }

            // The switch reads the status just set, so only a failure blocks; both success values
            // fall into default.
            switch (exposeMetadata.Metadata.TransactionStatus)
            {
                case TransactionStatus.SubmittedFailed:
                    context.BlockSubmission();
                    break;
                default:
                    exposeMetadata.Metadata.SummaryStatus = SummaryStatus.OfferAvailable;
                    break;
            }

            // Saved on both paths, so a failure is persisted even though the run stops here.
            _storageService.Save(exposeMetadata);
        }
    }
}
