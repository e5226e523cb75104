/*
 * An exception that carries, beside its message and optional inner exception, a value saying where
 * the failure arose. Each constructor stores that value once, and the read-only ExceptionSource
 * property hands it back, so the source can't change after the exception is thrown.
 */
using System;

namespace DorraBex.Utilities.Exceptions
{
    public class FormProcessingException : Exception
    {
        private readonly ExceptionSource _exceptionSource;

        public FormProcessingException(string message,
                                     ExceptionSource exceptionSource)
            : base(message)
        {
            _exceptionSource = exceptionSource;
        }

        public FormProcessingException(string message,
                                     Exception innerException,
                                     ExceptionSource exceptionSource)
            : base(message, innerException)
        {
            _exceptionSource = exceptionSource;
        }

        public ExceptionSource ExceptionSource
        {
            get { return _exceptionSource; }
        }
    }
}
