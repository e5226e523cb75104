using System;
using System.Collections.Generic;

using DorraBex.Security.Policy;
using DorraBex.Security.Credentials;

namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// <para>An activity that prompts the user to set a new password and personal info questions.</para>
  /// </summary>
  /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
  /// <seealso cref="WorkflowActivityHandler"/>
  public sealed class NewPasswordAndPersonalInfoRequest : InputRequest
  {
    private RequestData data;
    private bool respondedWithPasswordAndPersonalInfo;

    /// <summary>
    ///<para>Initializes a new instance of the NewPasswordAndPersonalInfoRequest class.</para>
    ///</summary>
    ///<param name="user">The user.</param>
    public NewPasswordAndPersonalInfoRequest(string user, string password, IList<string> questions, IList<string> answers)
    {
      // RequestData rejects null or blank questions and an answer list whose count differs from
      // the questions. A null password is stored as empty.
      this.data=new RequestData(user,password,questions,answers);
    }

    /// <summary>
    /// <para>The user's name.</para>
    /// </summary>
    /// <value>The user.</value>
    public string User
    {
      get
      {
        return this.data.User;
      }
    }

    /// <summary>
    /// <para>The new password string to be used.</para>
    /// </summary>
    /// <value>The password to be used.</value>
    public string Password
    {
      get
      {
        return data.Password;
      }
    }

    /// <summary>
    /// <para>The personal info questions to be set.</para>
    /// </summary>
    /// <value>The personal info questions.</value>
    public System.Collections.ObjectModel.ReadOnlyCollection<string> Questions
    {
      get
      {
        return this.data.Questions;
      }
    }

    /// <summary>
    /// <para>The personal info answers to be set.</para>
    /// </summary>
    /// <value>The personal info answers.</value>
    public System.Collections.ObjectModel.ReadOnlyCollection<string> Answers
    {
      get
      {
        return this.data.Answers;
      }
    }

    /// <summary>
    /// <para>Responds with the new password.</para>
    /// </summary>
    /// <param name="password">The new password.</param>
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
    public void RespondWithPasswordAndPersonalInfo(string password, IList<string> answers)
    {
      if(password==null)
      {
          throw new ArgumentNullException("password");
      }
      if (answers == null)
      {
          throw new ArgumentNullException("answers");
      }
      // Null checks run before the status check, so null arguments throw ArgumentNullException
      // even on a request that has not started.
      CheckStatus(WorkflowActivityStatus.Started);
        CredentialsPolicy passwordPolicy = new CredentialsPolicy();
        List<PersonalInfo> answersList=new List<PersonalInfo>();
        // answers needs at least one entry per question or the indexer throws. A longer list is
        // rejected later by RequestData.Update.
        for (int idx=0; idx<this.data.Questions.Count; idx++)
        {
            answersList.Add(new PersonalInfo(this.data.Questions[idx],answers[idx]));
        }
      // Policy is checked before anything is stored. A rejected password leaves the request
      // started and unchanged, so the caller may respond again.
      PolicyCheckResult policyCheckResult = passwordPolicy.ValidatePasswordAndPersonalInfo(password, answersList);
      if(!policyCheckResult.IsSuccess)
      {
          throw new PolicyCheckException(policyCheckResult.FailureDescription);
      }
      // Passing data.Questions, the instance already held, keeps the validated question list. Only
      // the answers are rebuilt.
      data.Update(data.User, password, data.Questions, answers);
      // Set before Complete so the status-change handler sees it.
      this.respondedWithPasswordAndPersonalInfo=true;
      this.Complete();
    }
      
    /// <summary>
    /// <para>Gets a value indicating whether the user's new password and personal info have been modified.</para>
    /// </summary>
    /// <value><b>true</b> if password and personal info have been modified; otherwise <b>false</b>.</value>
    public bool RespondedWithPasswordAndPersonalInfo
    {
      get
      {
        return this.respondedWithPasswordAndPersonalInfo;
      }
    }
  }

}
