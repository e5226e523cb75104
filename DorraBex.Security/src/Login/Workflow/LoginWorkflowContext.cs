using System;

namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// <para>Supports the coordination of workflow activities relating to a <see cref="LoginWorkflow"/>.</para>
  /// </summary>
  public class LoginWorkflowContext : WorkflowContext, IDisposable
    {
    private LoginSession session;

    /// <summary>
    /// <para>Initializes a new instance of the <see cref="LoginWorkflowContext"/> class.</para>
    /// </summary>
    public LoginWorkflowContext()
    {
      // Each context creates its own session, and disposing the context disposes it.
      this.session=new LoginSession();
    }

    /// <summary>
    /// <para>Finalizes an instance of the <see cref="LoginWorkflowContext"/> class.</para>
    /// </summary>
    ~LoginWorkflowContext()
    {
      // Dispose(false) releases nothing. The session is released only through Dispose().
      Dispose(false);
    }

    /// <summary>
    /// <para>Gets the <see cref="LoginSession"/> associated with the login context.</para>
    /// </summary>
    /// <value>A <see cref="LoginSession"/>.</value>
    public LoginSession Session
    {
      get
      {
        return this.session;
      }
    }

    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="LoginWorkflowContext"/> and optionally releases the managed 
    /// resources.
    /// </summary>
    /// <param name="disposing">
    /// <para><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</para>
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
          if (session != null)
          {
              session.Dispose();
              // Cleared so a second Dispose does nothing. Session returns null afterward.
              session = null;
          }

        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Releases all managed and unmanaged resources used by the <see cref="LoginWorkflowContext"/>.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

  }

}
