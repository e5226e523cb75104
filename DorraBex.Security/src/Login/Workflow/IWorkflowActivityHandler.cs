namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// Receives the input requests and notifications of a workflow, for example to show them to the user.
    /// </summary>
    public interface IWorkflowActivityHandler
    {
        void Handle(IWorkflowActivity activity);
    }
}
