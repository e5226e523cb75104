/*
 * Writes the PDF returned by the KFI service to the path given by the form's metadata, and skips
 * when the response already holds an exception.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using System.IO;
    using Extensions;
    using DataModel;
    using Offline.Storage;
    using Utilities.Exceptions;

    internal class SaveKfiPdfAction : IFormSubmissionHandler
    {
        public void Handle(FormSubmissionContext context)
        {
            if (context.SubmissionResponse.HasException)
                return;

            // This is built outside the try, so an exception from reading the result is not
            // converted and propagates.
            var kfiResponse = new KfiResponse(context.SubmissionResponse.Result);

            // Any failure in this block becomes a FormProcessingException stored on the response
            // instead of being thrown. That includes missing metadata values, a model that cannot
            // be cast to IExposeMetadata, and a Base64 string that does not decode.
            try
            {
                var formMetadata = ((IExposeMetadata) context.FormModel).Metadata;

                if (string.IsNullOrEmpty(formMetadata.KfiDocumentId))
                    throw new Exception("Missing KFI Metadata: KfiDocumentId");

                if (string.IsNullOrEmpty(formMetadata.ApplicationNumber))
                    throw new Exception("Missing KFI Metadata: ApplicationNumber");

                if (string.IsNullOrEmpty(kfiResponse.Base64Pdf))
                    throw new Exception("Missing KFI response data: Base64Pdf");

                using (var fileStream = new MemoryStream(Convert.FromBase64String(kfiResponse.Base64Pdf)))
                {
                    var storageManager = new StorageManager();
                    storageManager.SaveToFile(formMetadata.GetKfiPdfLocation(), fileStream, false);
                }
            }
            catch (Exception ex)
            {
                context.SubmissionResponse.Exception =
                    new FormProcessingException(
                        "We are currently unable to process this Illustration request. Please try again later.", ex, ExceptionSource.ClientProcessingForm);
            }
        }
    }
}
