using System;

namespace DorraBex.Components.Updaters.Mechanisms
{
    /// <summary>
    /// Thrown when an update mechanism fails to apply an update; the updater then retries with the
    /// latest full version.
    /// </summary>
    public class UpdateMechanismException : Exception
    {
        public UpdateMechanismException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
