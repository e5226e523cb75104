namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// Handler signature for workflow activity events, carrying WorkflowActivityEventArgs.
    /// </summary>
    public delegate void WorkflowActivityEventHandler(object sender, WorkflowActivityEventArgs e);
}
