/*
 * A form-processing exception that always reports the server as its source and keeps the version
 * string given to its constructor.
 */
namespace DorraBex.Utilities.Exceptions
{
    public class InvalidFormVersionException : FormProcessingException
    {
        public InvalidFormVersionException(string message, string version)
            : base(message, ExceptionSource.Server)
        {
            MinimumVersion = version;
        }

        public string MinimumVersion { get; private set; }
    }
}
