using System;
using DorraBex.Security.Credentials;

namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// Represents an application workflow that handles client authentication.
  /// </summary>
  /// <seealso cref="LoginWorkflowContext"/>
  /// <seealso cref="AuthenticationActivity"/>
  public class LoginWorkflow:IDisposable
  {

    /// <summary>
    /// Null after OnLoginComplete or Dispose. CheckDisposed treats null as disposed, so the
    /// workflow cannot be started again after a successful login.
    /// </summary>
    private LoginWorkflowContext loginContext;

    /// <summary>
    /// Non-null only while authentication runs. IsActive reads this field, and the status handler
    /// clears it when the activity ends.
    /// </summary>
    private AuthenticationActivity authenticationActivity;
    private GetUserKeyActivity userKeyActivity;

    /// <summary>
    /// Initializes a new instance of the <see cref="LoginWorkflow"/> class.
    /// </summary>
    /// <param name="inputHandler">The workflow activity handler.</param>
    public LoginWorkflow(IWorkflowActivityHandler inputHandler)
    {
      // Each workflow owns one context and so one LoginSession. Reset reuses both.
      this.loginContext=new LoginWorkflowContext();
      this.loginContext.InputHandler=inputHandler;
    }

    /// <summary>
    /// <para>Starts a new login session.</para>
    /// </summary>
    /// <exception cref="ObjectDisposedException">
    /// <para>This LoginSession has been disposed.</para>
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <para>Workflow is already active.</para>
    /// </exception>
    public void Start()
    {
      CheckDisposed();
      if(this.IsActive)
      {
        throw new InvalidOperationException("Workflow is already active.");
      }
      // A new activity is created for each start, and the handler is attached before Start so the
      // first status change is seen.
      authenticationActivity=new AuthenticationActivity();
      authenticationActivity.StatusChanged+=new EventHandler(AuthenticationActivityStatusChanged);
      authenticationActivity.Start(this.loginContext);
    }

    /// <summary>
    /// <para>Gets a value indicating whether the login workflow is currently active.</para>
    /// </summary>
    /// <value><b>true</b> if this Login context is currently active; otherwise <b>false</b>.</value>
    /// <seealso cref="Start"/>
    public bool IsActive
    {
      get
      {
        return authenticationActivity!=null;
      }
    }

    /// <summary>
    /// <para>Gets the <see cref="LoginSession"/> created with this Login context.</para>
    /// </summary>
    /// <value>A <see cref="LoginSession"/>.</value>
    public LoginSession Session
    {
      get
      {
        return this.loginContext.Session;
      }
    }

    /// <summary>
    /// Ignores events from an earlier activity and the Created and Started states. Any end state
    /// clears the field, but only completion moves on to the user key. An aborted or failed
    /// activity ends without LoginComplete.
    /// </summary>
    private void AuthenticationActivityStatusChanged(object sender, EventArgs e)
    {
        if((authenticationActivity == sender) && 
           (authenticationActivity.Status != WorkflowActivityStatus.Created) && 
           (authenticationActivity.Status != WorkflowActivityStatus.Started))
        {
            try
            {
                if(authenticationActivity.IsCompleted)
                {
                  userKeyActivity=new GetUserKeyActivity();
                  userKeyActivity.StatusChanged+=new EventHandler(UserKeyActivityStatusChanged);
                  this.userKeyActivity.Start(loginContext);
                }
            }
            finally
            {
                // Cleared in finally, so IsActive turns false even if starting the key activity
                // throws.
                authenticationActivity = null;
            }
        }
    }

    /// <summary>
    /// Offline credentials are refreshed only after the key activity completes. LoginComplete is
    /// raised from finally, so it fires even if the refresh throws, and that exception then
    /// propagates.
    /// </summary>
    private void UserKeyActivityStatusChanged(object sender, EventArgs e)
    {
        if((this.userKeyActivity == sender) && 
           (this.userKeyActivity.Status != WorkflowActivityStatus.Created) && 
           (this.userKeyActivity.Status != WorkflowActivityStatus.Started))
        {
            try
            {
                if(this.userKeyActivity.Status == WorkflowActivityStatus.Completed)
                {
                    // Generate the user's offline credentials
                    this.Session.UpdateOfflineCredentials(CredentialsFormat.Sha);
                }
            }
            finally
            {
                if(this.userKeyActivity.Status == WorkflowActivityStatus.Completed)
                {
                    this.OnLoginComplete();
                }
                userKeyActivity = null;
            }
        }
    }
        
    /// <summary>
    /// <para>Raises the <see cref="LoginComplete"/> event.</para>
    /// </summary>
    protected virtual void OnLoginComplete()
    {
      // Subscribers are told first, then the context is disposed and cleared, unless a
      // subscriber has already disposed the workflow. From here Session throws
      // NullReferenceException.
      try
      {
        if(LoginComplete!=null)
        {
          LoginComplete(this, EventArgs.Empty);
        }
      }
      finally
      {
        if(loginContext!=null)
        {
          loginContext.Dispose();
          this.loginContext=null;
        }
      }
    }

    /// <summary>
    /// <para>Occurs when the login process has completed.</para>
    /// </summary>
    /// <seealso cref="OnLoginComplete"/>
    public event EventHandler LoginComplete;

    /// <summary>
    /// Aborts a login session if it is active.
    /// </summary>
    public void Abort()
    {
      CheckDisposed();
      if (IsActive)
      {
        // IsActive becomes false only if the abort's status change reaches
        // AuthenticationActivityStatusChanged before this call returns.
        authenticationActivity.Abort();
        // cannot gaurantee that the activity has successfuly aborted.
        if (IsActive)
        {
            throw new InvalidOperationException("Unable to reset workflow, the current activity did not abort.");
        }
      }
    }

    /// <summary>
    /// <para>Aborts the current operation, and starts a new login.</para>
    /// </summary>
    /// <seealso cref="Abort"/>
    /// <seealso cref="Start"/>
    public void Reset()
    {
      // If Abort throws because the activity did not stop, Start is not called.
      Abort();
      Start();
    }

    /// <summary>
    /// Throws an <see cref="ObjectDisposedException"/> if the object has already been disposed.
    /// </summary>
    /// <exception cref="ObjectDisposedException">
    /// <para>This LoginSession has been disposed.</para>
    /// </exception>
    protected void CheckDisposed()
    {
      if (loginContext == null)
      {
        throw new ObjectDisposedException(this.GetType().FullName);
      }      
    }
      
    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="LoginWorkflow"/> and optionally releases the managed 
    /// resources.
    /// </summary>
    /// <param name="disposing">
    /// <para><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</para>
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
          // Tidy our resources
          if (this.loginContext != null)
          {
              try
              {
                  // Abort errors are ignored here, so the context is still disposed.
                  Abort();
              }
              catch
              {}
              loginContext.Dispose();
              loginContext = null;
          }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Releases all managed and unmanaged resources used by the <see cref="LoginWorkflow"/>.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }
  }
}
