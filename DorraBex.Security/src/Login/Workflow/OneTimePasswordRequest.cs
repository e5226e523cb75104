using System;

using DorraBex.Security.Credentials;

namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// Prompts the user for a one time password. 
  /// </summary>
  /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
  /// <seealso cref="WorkflowActivityHandler"/>
  public sealed class OneTimePasswordRequest : InputRequest
  {
    private string user;
    private string password;

    /// <summary>
    /// Initializes a new instance of the <see cref="OneTimePasswordRequest"/> class.
    /// </summary>
    /// <param name="user">The user name.</param>
    public OneTimePasswordRequest(string user)
    {
      // A null user becomes empty. The password starts empty, which RespondedWithUserPassword
      // reads as "no response yet".
      this.user=user ?? string.Empty;
      this.password=string.Empty;
    }

    /// <summary>
    /// Responds with the user's name and One Time password.
    /// </summary>
    /// <param name="user">The user name.</param>
    /// <param name="password">The one time password.</param>
    /// <exception cref="ArgumentNullException">
    /// <para><paramref name="user"/> is a null reference.</para>
    /// <para>-or-</para>
    /// <para><paramref name="password"/> is a null reference.</para>
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <para>The current status of the activity is not valid for this operation.</para>
    /// </exception>
    /// <exception cref="ArgumentException">
    /// <para><paramref name="password"/> is an empty string.</para>
    /// </exception>
    public void RespondWithUserPassword(string user, string password)
    {
      if (user == null)
      {
          throw new ArgumentNullException("user");
      }
      if (password == null)
      {
          throw new ArgumentNullException("password");
      }
      // An empty password would complete the request while RespondedWithUserPassword still read
      // false, since emptiness marks "no response".
      if (password.Length == 0)
      {
          throw new ArgumentException("password cannot be empty");
      }
      CheckStatus(WorkflowActivityStatus.Started);
      this.user = user;
      this.password = password;
      this.Complete();
    }

    /// <summary>
    /// Gets a value indicating whether the user responded with a user and password.
    /// </summary>
    /// <seealso cref="RespondWithUserPassword"/>
    public bool RespondedWithUserPassword
    {
      get
      {
        return this.password.Length!=0;
      }
    }

    /// <summary>
    /// Gets the user name.
    /// </summary>
    /// <value>The user name.</value>
    /// <seealso cref="RespondWithUserPassword"/>
    public string User
    {
      get
      {
        return this.user;
      }
    }

    /// <summary>
    /// Gets the one time password.
    /// </summary>
    /// <value>The one time password.</value>
    /// <seealso cref="RespondWithUserPassword"/>
    public string Password
    {
      get
      {
        return this.password;
      }
    }
  }

}
