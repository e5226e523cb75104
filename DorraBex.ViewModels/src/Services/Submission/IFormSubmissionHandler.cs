/*
 * Processes one form submission step against a shared submission context object.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    internal interface IFormSubmissionHandler
    {
        void Handle(FormSubmissionContext context);
    }
}
