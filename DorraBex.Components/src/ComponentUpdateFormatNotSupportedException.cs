using System;
using DorraBex.Components.Core;

namespace DorraBex.Components
{
    /// <summary>
    /// The exception represents a component update that failed due to the format of the 
    /// update having no mechanism for updating it
    /// </summary>
    internal class ComponentUpdateFormatNotSupportedException : Exception
    {
        /// <summary>
        /// The update format type that has the exception associated with it
        /// </summary>
        private UpdateFormatType exceptionFormatType;

        /// <summary>
        /// Constructs an instance of this exception
        /// </summary>
        public ComponentUpdateFormatNotSupportedException()
            : base()
        {
        }

        /// <summary>
        /// Constructs an instance of this exception with a given message
        /// </summary>
        /// <param name="message">The message to be displayed with this exception</param>
        public ComponentUpdateFormatNotSupportedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs an instance of this exception with the update format type and a message
        /// </summary>
        /// <param name="exceptionFormatType">The update format type to store within this exception for client use</param>
        /// <param name="message">The message to be displayed with this exception</param>
        public ComponentUpdateFormatNotSupportedException(UpdateFormatType exceptionFormatType, string message)
            : base(message)
        {
            // Kept so that a caller catching this exception can tell which update format had no
            // registered mechanism.
            this.exceptionFormatType = exceptionFormatType;
        }


        /// <summary>
        /// Gets or sets the update format type that the exception has occurred on
        /// </summary>
        public UpdateFormatType ExceptionComponentName
        {
            // Returns the update format type passed to the constructor, or the default format
            // value when another constructor was used.
            get { return exceptionFormatType; }
            set { exceptionFormatType = value; }
        }
    }
}
