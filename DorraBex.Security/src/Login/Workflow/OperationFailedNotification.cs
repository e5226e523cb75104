using System;


namespace DorraBex.Security.Login.Workflow
{
  /// <summary>
  /// A workflow activity that notifies a handler that an authentication operation
  /// has failed.
  /// </summary>
  /// <seealso cref="AuthenticationActivity"/>
  public sealed class OperationFailedNotification : WorkflowActivityBase
    {
        private Exception exception;
        private AuthenticationStage stage;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationFailedNotification"/>
        /// class.
        /// </summary>
        /// <param name="exception">The <see cref="Exception"/> that caused the operation failure.</param>
        /// <param name="stage">An <see cref="AuthenticationStage"/> value.</param>
        /// <exception cref="ArgumentNullException">
    /// <para><paramref name="exception"/> is a null reference.</para>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <para><paramref name="stage"/> is invalid.</para>
        /// </exception>
        public OperationFailedNotification(Exception exception, AuthenticationStage stage)
        {
            // Both arguments are checked here, so a handler can rely on Exception being non-null
            // and Stage being a declared value.
            if(exception == null)
            {
                throw new ArgumentNullException("exception");
            }
            if(!Enum.IsDefined(typeof(AuthenticationStage), stage))
            {
                throw new ArgumentException("Invaid value.", "stage");
            }
            this.exception = exception;
            this.stage = stage;
        }

        /// <summary>
        /// Called when the activity is started.
        /// </summary>
        protected override void StartActivity()
        {
            // Handler errors are swallowed and the activity always completes, so a notification
            // never stops the sign-in sequence.
            try
            {
                // Unlike InputRequest, a missing handler is not a failure here. The notice
                // completes without being shown.
                if(this.Context.InputHandler != null)
                {
                    this.Context.InputHandler.Handle(this);
                }
            }
            catch 
            {
                // Default to unhandled.
            }
            this.Complete();
        }

        /// <summary>
        /// Gets the <see cref="Exception"/> that was the cause of the operation failure.
        /// </summary>
        /// <value>The <see cref="Exception"/> that was the cause of the operation failure.</value>
        public Exception Exception
        {
            get
            {
                return this.exception;
            }
        }


        /// <summary>
        /// Gets the stage in the authentication sequence at which the operation failed.
        /// </summary>
        /// <value>An <see cref="AuthenticationStage"/> value.</value>
        public AuthenticationStage Stage
        {
            get
            {
                return stage;
            }
        }
    }
}
