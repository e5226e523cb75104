/*
 * Exception type that carries a message and, optionally, the exception that caused it.
 */
using System;

namespace DorraBex.Components.Core
{
    public class ComponentUpdateException : Exception
    {
        public ComponentUpdateException(string message) : base(message) { }
        public ComponentUpdateException(string message, Exception innerException) : base(message, innerException) { }
    }
}
