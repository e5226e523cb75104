using System.Collections.Generic;

namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// Supports the coordination of activities in a workflow.
    /// </summary>
    /// <seealso cref="WorkflowActivityBase"/>
    public class WorkflowContext
    {
        /// <summary>
        /// Shared by every activity run with this context. AuthenticationActivity keeps the
        /// ticket-granting ticket here under "TICKET", so it lives as long as the context.
        /// </summary>
        private IDictionary<object, object> properties = new Dictionary<object, object>();
        /// <summary>
        /// May be null. Input requests then fail, while notifications complete without being shown.
        /// </summary>
        private IWorkflowActivityHandler inputHandler;

        /// <summary>
        /// Provides unique properties.
        /// </summary>
        /// <value>A collection of key/value pairs that belong to the workflow.</value>
        public IDictionary<object, object> Properties
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IWorkflowActivityHandler"/> for the workflow.
        /// </summary>
        /// <value>
        /// The <see cref="IWorkflowActivityHandler"/> for the workflow.
        /// </value>
        public IWorkflowActivityHandler InputHandler
        {
            get
            {
                return this.inputHandler;
            }
            set
            {
                this.inputHandler = value;
            }
        }
    }
}
