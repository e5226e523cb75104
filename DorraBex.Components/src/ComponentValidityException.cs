/*
 * Exception type thrown when a component fetched from the component cache fails its validity
 * check.
 */
using System;

namespace DorraBex.Components
{
    public class ComponentValidityException : Exception
    {
        public ComponentValidityException()
        {
        }

        public ComponentValidityException(string message) : base(message)
        {
        }

        public ComponentValidityException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
