namespace DorraBex.Utilities.Events
{
    /// <summary>
    /// Published on the application events when the user logs out; holders of per-user data drop it.
    /// </summary>
    public class UserLoggedOut
    {
    }
}
