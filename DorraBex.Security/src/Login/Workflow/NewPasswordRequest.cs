using System;

using DorraBex.Security.Policy;

namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// <para>An activity that changes a user's password.</para>
  /// </summary>
  /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
  /// <seealso cref="WorkflowActivityHandler"/>
  public sealed class NewPasswordRequest : InputRequest
  {

    private RequestData data;

    /// <summary>
    ///<para>Initializes a new instance of the NewPasswordRequest class.</para>
    ///</summary>
    ///<param name="user">The user.</param>
    public NewPasswordRequest(string user) : this(user, string.Empty)
    {
    }

    /// <summary>
    ///<para>Initializes a new instance of the NewPasswordRequest class.</para>
    ///</summary>
    ///<param name="user">The user.</param>
    ///<param name="password">The password.</param>
    public NewPasswordRequest(string user, string password)
    {
      // Questions and answers stay empty. RequestData stores a null password as an empty string.
      data=new RequestData(user,password,null,null);
    }

    /// <summary>
    /// <para>The user's name.</para>
    /// </summary>
    /// <value>The user.</value>
    public string User
    {
      get
      {
        return data.User;
      }
    }

    /// <summary>
    /// <para>The user's password.</para>
    /// </summary>
    /// <value>The password.</value>
    public string Password
    {
      get
      {
        return data.Password;
      }
    }

    /// <summary>
    /// <para>Responds with the new password.</para>
    /// </summary>
    /// <param name="password">The password.</param>
    /// <remarks>The response to the request should not be processed until the activity is <see cref="WorkflowActivityBase.IsCompleted"/>.</remarks>
    /// <exception cref="ArgumentNullException">
    /// <para><paramref name="password"/> is a null reference.</para>
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <para>The current status of the activity is not valid for this operation.</para>
    /// </exception>
    /// <exception cref="PolicyCheckException">
    /// <para> <paramref name="password"/> does not meet policy requirements.</para>
    /// </exception>
    public void RespondWithPassword(string password)
    {
      if(password==null)
      {
          throw new ArgumentNullException("password");
      }
      CheckStatus(WorkflowActivityStatus.Started);
      // Only the password is checked against policy here, and nothing is stored when it fails.
      CredentialsPolicy passwordPolicy=new CredentialsPolicy();
      PolicyCheckResult policyCheckResult = passwordPolicy.ValidatePassword(password);
      if(! policyCheckResult.IsSuccess)
      {
        throw new PolicyCheckException( policyCheckResult.FailureDescription);
      }      
      data.Update(data.User, password, data.Questions, data.Answers);
      this.Complete();
    }
      
    /// <summary>
    /// <para>Gets a value indicating whether the user's new password has been modified.</para>
    /// </summary>
    /// <value><b>true</b> if password has been modified; otherwise <b>false</b>.</value>
    public bool RespondedWithPassword
    {
      get
      {
        // The response is inferred from a non-empty stored password rather than a flag. A password
        // given to the two-argument constructor therefore also reads as true.
        return data.Password.Length!=0;
      }
    }
  }

}
