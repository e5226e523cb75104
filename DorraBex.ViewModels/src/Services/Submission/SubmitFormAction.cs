/*
 * Sends the form through FormSubmissionService and puts the outcome on the context as
 * SubmissionResponse, which every later step that reads the response depends on.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using System.Xml;
    using DataModel;
    using RemoteServices.FormSubmission;
    using static ServiceHelper;

    internal class SubmitFormAction : IFormSubmissionHandler
    {
        private readonly FormSubmissionService _submissionService;

        public SubmitFormAction()
        {
            _submissionService = new FormSubmissionService();
        }

        public void Handle(FormSubmissionContext context)
        {
            ServiceResponse<XmlNode> response;
            try
            {
                // Only ProductTransferDataModel is supported, and the KFI pipeline passes that
                // type too. Any other model type raises an ArgumentException, which the catch
                // below turns into a failed response.
                if (context.FormModel is ProductTransferDataModel)
                {
                    response =
                        Call(
                            () => _submissionService.SubmitForm((ProductTransferDataModel)context.FormModel));
                }
                else
                {
                    throw new ArgumentException(string.Format("Unable to determine how to submit model type {0}",
                        context.FormModel.GetType().Name));
                }
            }
            catch (Exception ex)
            {
                // Failures are stored, not thrown, so the pipeline keeps running and the later
                // steps report them.
                response = new ServiceResponse<XmlNode> { Exception = ex };
            }
            context.SubmissionResponse = response;
        }
    }
}
