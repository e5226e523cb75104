namespace DorraBex.SecureMessaging
{
    /// <summary>
    /// Handles one kind of secure message: builds the query sent to the broker and processes each
    /// message received, returning the id to acknowledge.
    /// </summary>
    public interface IHandler
    {
        Message GetQueryMessage();

        string ProcessMessage(Message message);
    }
}
