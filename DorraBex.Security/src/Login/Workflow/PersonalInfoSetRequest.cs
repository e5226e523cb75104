using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// <para>An activity that prompts the user for a personal information questions
  /// and answers.</para>
  /// </summary>
  /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
  /// <seealso cref="WorkflowActivityHandler"/>
  public class PersonalInfoSetRequest : InputRequest
  {
    private bool respondedWithOneTimePasswordRequest;
    private bool respondedWithAnswers;
    private RequestData data;

    /// <summary>
    ///<para>Initializes a new instance of the PersonalInfoSetRequest class.</para>
    ///</summary>
    public PersonalInfoSetRequest(string user, IList<string> questions, IList<string> answers)
    {
      // Null answers become one empty string per question. A non-null list must match the question
      // count.
      this.data=new RequestData(user, string.Empty, questions, answers);
    }

    /// <summary>
    /// <para>Respond to the request with answers to the personal info questions.</para>
    /// </summary>
    /// <param name="user">The user.</param>
    /// <param name="answers">The user's answers.</param>
    public void RespondWithAnswers(string user, IList<string> answers)
    {
      if (user == null)
      {
        throw new ArgumentNullException("user");
      }
      if (answers == null)
      {
        throw new ArgumentNullException("answers");
      }
      CheckStatus(WorkflowActivityStatus.Started);
      // The questions stay the same instance, so only the user and answers are replaced. A count
      // mismatch throws from Update before the flag is set.
      this.data.Update(user, data.Password, data.Questions, answers);
      // Set before Complete so the status-change handler sees it.
      this.respondedWithAnswers = true;
      this.Complete();
    }

    /// <summary>
    /// <para>Respond to the request with a one time password request.</para>
    /// <para>Use when the user does not have access to their secure personal data.</para>
    /// </summary>
    public void RespondWithOneTimePasswordRequest(string user)
    {
      // The user is not null-checked here. RequestData stores a null user as empty, and the
      // existing answers are kept.
      CheckStatus(WorkflowActivityStatus.Started);
      this.data.Update(user, data.Password, data.Questions, data.Answers);
      this.respondedWithOneTimePasswordRequest = true;
      this.Complete();
    }

    /// <summary>
    /// <para>Gets a value indicating whether the user responded with a one time password request.</para>
    /// </summary>
    /// <value><b>true</b> if the user responded with a one time password request; otherwise <b>false</b>.</value>
    public bool RespondedWithOneTimePasswordRequest
    {
      get
      {
        return this.respondedWithOneTimePasswordRequest;
      }
    }

    /// <summary>
    /// <para>Gets a value indicating whether the user responded with answers.</para>
    /// </summary>
    /// <value><b>true</b> if the user responded with answers; otherwise <b>false</b>.</value>
    public bool RespondedWithAnswers
    {
      get
      {
        return this.respondedWithAnswers;
      }
    }

    /// <summary>
    /// Gets the user to authenticate.
    /// </summary>
    /// <value>The user to authenticate.</value>
    public string User
    {
        get
        {
            return this.data.User;
        }
    }

    /// <summary>
    /// <para>Gets the personal info Questions.</para>
    /// </summary>
    /// <value>The personal info Questions.</value>
    public ReadOnlyCollection<string> Questions
    {
      get
      {
        return this.data.Questions;
      }
    }

    /// <summary>
    /// <para>Gets the personal info answers.</para>
    /// </summary>
    /// <value>A collection of answers.</value>
    public ReadOnlyCollection<string> Answers
    {
      get
      {
        return this.data.Answers;
      }
    }
  }
}
