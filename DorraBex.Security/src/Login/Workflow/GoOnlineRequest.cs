namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// <para>A workflow activity that prompts the user to connect to the network.</para>
  /// </summary>
  /// <remarks>The response to the request should not be processed until the activity is complete.</remarks>
  /// <seealso cref="WorkflowActivityHandler"/>
  public sealed class GoOnlineRequest : InputRequest
  {
    /// <summary>
    /// The reason the application is prompting the user to go online.
    /// </summary>
    public enum RequestReason
    {
      /// <summary>
      /// The reason is not specified.
      /// </summary>
      Unspecified,
      /// <summary>
      /// The offline credentials have not been created.
      /// </summary>
      OfflineCredentialsMissing,
      /// <summary>
      /// The offline credentials are not current.
      /// </summary>
      OfflineCredentialsDeleted
    }

    /// <summary>
    /// Stays false unless RespondWithConnected is called. An abort or failure leaves it false.
    /// </summary>
    private bool respondedWithConnected;
    private RequestReason reason;

    /// <summary>
    /// Initializes a new instance of the <see cref="GoOnlineRequest"/> class.
    /// </summary>
    public GoOnlineRequest(RequestReason reason)
    {
      // The reason is stored as given, without an Enum.IsDefined check.
      this.reason=reason;
    }

    /// <summary>
    /// <para>Respond to the request by indicating that the user has connected to the network.</para>
    /// </summary>
    /// <remarks>The response to the request should not be processed until the activity is <see cref="WorkflowActivityBase.IsCompleted"/>.</remarks>
    public void RespondWithConnected()
    {
      // Only a started request accepts the response. The flag is set before Complete, so handlers
      // of the status change see it.
      CheckStatus(WorkflowActivityStatus.Started);
      this.respondedWithConnected=true;
      this.Complete();
    }

    /// <summary>
    /// <para>Gets a value indicating whether the user has indicated that they are connected to the network.</para>
    /// </summary>
    /// <value><b>true</b> if the user has connected to the network; otherwise <b>false</b>.</value>
    /// <seealso cref="RespondWithConnected"/>
    public bool RespondedWithConnected
    {
      get
      {
        return this.respondedWithConnected;
      }
    }

    /// <summary>
    /// <para>Gets the reason the request is being presented.</para>
    /// </summary>
    /// <value>A <see cref="RequestReason"/> value.</value>
    public RequestReason Reason
    {
      get
      {
        return this.reason;
      }
    }

  }
}
