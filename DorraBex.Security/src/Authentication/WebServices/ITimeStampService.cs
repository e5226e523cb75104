namespace DorraBex.Security.Authentication.WebServices
{
    /// <summary>
    /// The time-stamp web service: returns the server's UTC time as text.
    /// </summary>
    public interface ITimeStampService
    {
        string getUTCTime();
    }
}
