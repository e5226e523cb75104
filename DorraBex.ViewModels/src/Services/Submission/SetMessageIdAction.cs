/*
 * Before the form is sent, marks its metadata as SubmissionPending with a newly generated message
 * id and saves it through the local storage service shared with UpdateMetadataAction.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using DataModel;
    using RemoteServices.Messaging;
    using DorraBex.Shared.Utilities.Enums;

    internal class SetMessageIdAction : IFormSubmissionHandler
    {
        private readonly LocalStorageService _storageService;

        public SetMessageIdAction(LocalStorageService storageService)
        {
            _storageService = storageService;
        }

        public void Handle(FormSubmissionContext context)
        {
            var exposeMetadata = context.FormModel as IExposeMetadata;
            if (exposeMetadata == null)
                throw new ArgumentException(
                    string.Format(
                        "Provided Data Model does not implement {0}, message id cannot be updated",
                        typeof(IExposeMetadata).Name));

            // Saving before SubmitFormAction means the stored record already shows pending and
            // carries the id even if the later steps never complete.
            exposeMetadata.Metadata.TransactionStatus = TransactionStatus.SubmissionPending;
            exposeMetadata.Metadata.SubmissionMessageId = MessageServiceUtils.GenerateMessageId();
            _storageService.Save(exposeMetadata);
        }
    }
}
