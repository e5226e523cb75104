/*
 * Copies the KFI reference and document identifier from the service reply into the form's
 * metadata, where SaveKfiPdfAction later requires them.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using DataModel;
    using DorraBex.Shared.Utilities;
    using Utilities.Exceptions;

    internal class UpdateKfiReferenceAction : IFormSubmissionHandler
    {
        public void Handle(FormSubmissionContext context)
        {
            if (context.SubmissionResponse.HasException) return;

            var kfiResponse = new KfiResponse(context.SubmissionResponse.Result);
            try
            {
                var formMetadata = ((IExposeMetadata) context.FormModel).Metadata;
                // If building the KfiReference throws, ApplicationNumber keeps its old value.
                formMetadata.ApplicationNumber = new KfiReference(kfiResponse.KfiReference).ToString();
                formMetadata.KfiDocumentId = kfiResponse.DocumentIdentifier;
            }
            catch (ArgumentException ex)
            {
                // Only an ArgumentException from this block becomes a response exception, which
                // makes the later KFI steps skip; other exception types propagate out of the run.
                context.SubmissionResponse.Exception =
                    new FormProcessingException(
                        "We are currently unable to process this Illustration request. Please try again later.", ex, ExceptionSource.ClientProcessingForm);
            }
        }
    }
}
