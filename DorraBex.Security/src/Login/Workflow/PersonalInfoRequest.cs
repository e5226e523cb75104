using System;

namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// <para>A workflow activity that prompts the user for a personal information answer.</para>
  /// </summary>
  /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
  /// <seealso cref="WorkflowActivityHandler"/>
  public class PersonalInfoRequest : InputRequest
  {
    private RequestData data;

    /// <summary>
    /// Initializes a new instance of the <see cref="PersonalInfoRequest"/> class.
    /// </summary>
    /// <param name="user">The user.</param>
    /// <param name="question">The personal info question.</param>
    public PersonalInfoRequest(string user, string question)
    {
      // Holds exactly one question, and a null or blank one throws ArgumentException. RequestData
      // fills the missing answer with an empty string, so Answers[0] can always be read.
      this.data = new RequestData(user, string.Empty, new string[] { question }, null);
    }

    /// <summary>
    /// <para>Respond to the question with the correct answer.</para>
    /// </summary>
    /// <param name="answer">The correct answer.</param>
    /// A string containing the correct answer to the personal info question.
    /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
    /// <exception cref="ArgumentNullException">
    /// <para><paramref name="answer"/> is a null reference.</para>
    /// </exception>
    /// <exception cref="ArgumentException">
    /// <para><paramref name="answer"/> is an empty string.</para>
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// <para>The current status of the activity is not valid for this operation.</para>
    /// </exception>
    public void RespondWithAnswer(string answer)
    {
      if (answer == null)
      {
        throw new ArgumentNullException("answer");
      }
      if (answer.Length == 0)
      {
        throw new ArgumentException("value cannot be empty.", "answer");
      }
      CheckStatus(WorkflowActivityStatus.Started);
      // Passing back data.Questions skips re-validation. The answer becomes a new one-element
      // list.
      data.Update(data.User, data.Password, data.Questions, new string[] { answer });
      this.Complete();
    }

    /// <summary>
    /// <para>Respond to the question with a one time password request.</para>
    /// </summary>
    /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
    public void RespondWithOneTimePasswordRequest()
    {
      // Completes with the answer still empty, which is what RespondedWithOneTimePasswordRequest
      // tests.
      this.Complete();
    }

    /// <summary>
    /// <para>Indicates whether the user responded with a one time password request.</para>
    /// </summary>
    /// <value><b>true</b> if the user responded with a one time password request; otherwise <b>false</b>.</value>
    public bool RespondedWithOneTimePasswordRequest
    {
      get
      {
        // Both response properties require IsCompleted and are false before then.
        // RespondWithAnswer refuses empty strings, so an empty answer after completion means the
        // OTP request.
        return IsCompleted && (this.data.Answers[0].Length==0);
      }
    }

    /// <summary>
    /// <para>Indicates whether the user responded with the personal info answer.</para>
    /// </summary>
    /// <value><b>true</b> if the user responded with an answer; otherwise <b>false</b>.</value>
    public bool RespondedWithAnswer
    {
      get
      {
        return IsCompleted && (this.data.Answers[0].Length > 0);
      }
    }

    /// <summary>
    /// Gets the personal info question.
    /// </summary>
    /// <value>The question.</value>
    public string Question
    {
        get
        {
            return data.Questions[0];
        }
    }

    /// <summary>
    /// Gets the personal info answer.
    /// </summary>
    /// <value>The answer.</value>
    public string Answer
    {
        get
        {
            return data.Answers[0];
        }
    }
  }

}
