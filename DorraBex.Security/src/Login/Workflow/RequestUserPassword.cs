using System;

namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// <para>An activity that prompts the for user credentials.</para>
  /// </summary>
  /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
  /// <seealso cref="WorkflowActivityHandler"/>
  public class RequestUserPassword : InputRequest
  {
    /// <summary>
    /// Provides a mechanism to allow a user to report an unknown password.
    /// </summary>
    private bool respondedWithForgottenPassword;

    /// <summary>
    /// Indicates whether the user responded with a user and password.
    /// </summary>
    private bool respondWithUserPassword;

    private string userName;

    /// <summary>
    /// Stays null until RespondWithUserPassword is called, so Password is null after a
    /// forgotten-password response.
    /// </summary>
    private string password;

    /// <summary>
    /// Initializes a new instance of the <see cref="RequestUserPassword"/> class.
    /// </summary>
    /// <param name="userName">The user name.</param>
    public RequestUserPassword(string userName)
    {
        // Null becomes empty, so User is never null before a response.
        this.userName = userName;
        if (this.userName == null)
            this.userName = string.Empty;
    }

    /// <summary>
    /// <para>Respond to the request with the user name and password.</para>
    /// </summary>
    /// <param name="username">The new user name.</param>
    /// <param name="password">The password.</param>
    /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
    public void RespondWithUserPassword(string username, string password)
    {
      if (username == null)
      {
        throw new ArgumentNullException("username");
      }
      if (password == null)
      {
        throw new ArgumentNullException("password");
      }
      CheckStatus(WorkflowActivityStatus.Started);
      this.userName = username;
      this.password = password;
      // Set before Complete so the status-change handler sees it.
      this.respondWithUserPassword = true;
      this.Complete();
    }

    /// <summary>
    /// <para>Respond to the request with the user name..</para>
    /// </summary>
    /// <param name="username">The new user name.</param>
    /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
    public void RespondWithForgottenPassword(string username)
    {
      // The name is not null-checked here. A null name is stored as given, and
      // AuthenticationActivity then assigns it to session.User.
      CheckStatus(WorkflowActivityStatus.Started);
      this.userName = username;
      this.respondedWithForgottenPassword = true;
      this.Complete();
    }

    /// <summary>
    /// <para>Indicates whether the user responded with a forgotten password request.</para>
    /// </summary>
    /// <value><b>true</b> if the user responded with a forgotten password request; otherwise <b>false</b>.</value>
    public bool RespondedWithForgottenPassword
    {
      get
      {
        return this.respondedWithForgottenPassword;
      }
    }

    /// <summary>
    /// <para>Indicates whether the user responded with user credentials.</para>
    /// </summary>
    /// <value><b>true</b> if the user responded with credentials request; otherwise <b>false</b>.</value>
    public bool RespondedWithUserPassword
    {
      get
      {
        return this.respondWithUserPassword;
      }
    }

    /// <summary>
    /// Gets the user name.
    /// </summary>
    /// <value>The user name.</value>
    public string User
    {
        get
        {
            return this.userName;
        }
    }

    /// <summary>
    /// Gets the password.
    /// </summary>
    /// <value>The password.</value>
    public string Password
    {
        get
        {
            return this.password;
        }
    }
  }
}
