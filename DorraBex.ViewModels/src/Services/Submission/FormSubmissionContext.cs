/*
 * Carries one submission's state between pipeline steps: the form model, a cancel flag that only
 * BlockSubmission sets and nothing clears, and the service response that later steps read and
 * replace.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System.Xml;
    using Framework.Model;
    using static ServiceHelper;

    internal class FormSubmissionContext
    {
        public FormSubmissionContext(ModelBase dataModel)
        {
            FormModel = dataModel;
        }

        public void BlockSubmission()
        {
            Cancelled = true;
        }

        public ModelBase FormModel { get; private set; }

        public bool Cancelled { get; private set; }

        public ServiceResponse<XmlNode> SubmissionResponse { get; set; }
    }
}
