namespace DorraBex.Offline.Storage.Configuration
{
    /// <summary>
    /// Called when the value of a system token a listener registered an interest in changes.
    /// </summary>
    public delegate void TokenChangedHandler(string tokenKey);
}
