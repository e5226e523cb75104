/*
 * An exception type carrying a message and a wrapped underlying exception.
 */
using System;

namespace DorraBex.Offline.AppUpdater
{
    [Serializable]
    public class ConfigFileMissingException : ApplicationException
    {
        /// <summary>
        /// The only constructor, so callers must supply both message and inner exception.
        /// </summary>
        public ConfigFileMissingException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
