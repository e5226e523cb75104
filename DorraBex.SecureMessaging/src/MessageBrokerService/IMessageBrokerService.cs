namespace DorraBex.SecureMessaging.MessageBrokerService
{
    /// <summary>
    /// The message broker web service.
    /// </summary>
    public interface IMessageBrokerService
    {
        void send(Message message);

        MessageCollection receiveMessageHeaders(MessageCollection request);

        MessageCollection receiveMessages(MessageCollection request);

        void acknowledgeMessage(string messageId);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void sendCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void receiveMessageHeadersCompletedEventHandler(object sender, receiveMessageHeadersCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void receiveMessagesCompletedEventHandler(object sender, receiveMessagesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void acknowledgeMessageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
