namespace DorraBex.SecureMessaging.Enums
{
    /// <summary>
    /// The kind of message a Scheduler tick asks the Processor to fetch.
    /// </summary>
    public enum MessageType
    {
        KfiOffer
    }
}
