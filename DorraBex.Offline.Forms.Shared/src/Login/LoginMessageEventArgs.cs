namespace DorraBex.Offline.Forms.Shared.Login
{
    using System;

    /// <summary>
    /// Contains arguments for message events.
    /// </summary>
    public class LoginMessageEventArgs : EventArgs
    {
        /// <summary>
        /// The message.
        /// </summary>
        private string message;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginMessageEventArgs"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public LoginMessageEventArgs(string message)
        {
            // A null message is stored as an empty string, so Message never returns null.
            this.message = message ?? string.Empty;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
        }

    }

}
