namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// A workflow activity that notifies a handler that an authentication operation
    /// has succeeded.
    /// </summary>
    /// <seealso cref="AuthenticationActivity"/>
    public class OperationSucceededNotification : WorkflowActivityBase
    {
        private AuthenticationStage stage;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationSucceededNotification"/> class.
        /// </summary>
        /// <param name="stage">An <see cref="AuthenticationStage"/> value.</param>
        public OperationSucceededNotification(AuthenticationStage stage)
        {
            // The stage is stored without the Enum.IsDefined check that
            // OperationFailedNotification makes.
            this.stage = stage;
        }

        /// <summary>
        /// Called when the activity is started.
        /// </summary>
        protected override void StartActivity()
        {
            // As with the failure notice, handler errors are swallowed and the activity always
            // completes. A missing handler just completes it.
            try
            {
                if (this.Context.InputHandler != null)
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
        /// Gets the stage in the authentication sequence at which the operation succeeded.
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
