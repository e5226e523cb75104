namespace DorraBex.Offline.Registration.RegistrationWebService
{
    /// <summary>
    /// The operations of the registration web service that the client calls.
    /// </summary>
    public interface IRegistrationWebService
    {
        string GetSystemParameters(string lastDownloaded);

        bool RemoveExistingAdminFromUser(string userName, string adminUserName);
    }
}
