namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// The status of a workflow activity. A new activity is Initialized (also called Created).
    /// </summary>
    public enum WorkflowActivityStatus
    {
        Initialized = 0,
        Started,
        Completed,
        Aborted,
        Failed,
        Created = Initialized
    }
}
