using System;

namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// <para>Prompts the user, or resumes an operation after receiving input
  /// from the user, by directing the request to the current <see cref="WorkflowActivityHandler"/>.</para>
  /// </summary>
  /// <remarks>
  /// <para>This class must be derived to produce an activity that can handle a specific input.</para>
  /// <para>Derived classes must:</para>
  /// <list type="">
  /// <item><term>Provide access to the external data.</term><description>Add public properties.</description></item>
  /// <item><term>Allow configuration of data for the external entity from external sources.</term><description>Add public methods.</description></item>
  /// </list>
  /// </remarks>
  /// <seealso cref="WorkflowActivityHandler"/>
  public abstract class InputRequest : WorkflowActivityBase
  {
    /// <summary>
    /// Called when the activity is started.
    /// </summary>
    protected override void StartActivity()
    {
      // Passes the request to the context's input handler, which answers it through one of the
      // RespondWith methods. Without a handler the request fails rather than waiting for input
      // that cannot arrive.
      IWorkflowActivityHandler inputHandler = this.Context.InputHandler;
      if (inputHandler != null)
      {
        inputHandler.Handle(this);
        return;
      }
      this.Fail(new InvalidOperationException("Context.InputHandler has not been assigned."));
    }

  }
}
