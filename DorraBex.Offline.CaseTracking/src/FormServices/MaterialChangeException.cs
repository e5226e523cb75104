using System;
using DorraBex.Utilities.Exceptions;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Processing a full application's material changes (a new illustration) failed; the source
    /// tells whether the client or the server side failed.
    /// </summary>
    public class MaterialChangeException : Exception
    {
        public MaterialChangeException(string message, Exception innerException, ExceptionSource exceptionSource)
            : base(message, innerException)
        {
            ExceptionSource = exceptionSource;
        }

        public ExceptionSource ExceptionSource { get; private set; }
    }
}
