using System;

namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// A step of a workflow, started with a context and reporting its status as it changes.
    /// </summary>
    /// <seealso cref="WorkflowActivityBase"/>
    public interface IWorkflowActivity
    {
        void Start(WorkflowContext context);

        void Abort();

        WorkflowActivityStatus Status { get; }

        Exception FailureCause { get; }

        event EventHandler StatusChanged;
    }
}
