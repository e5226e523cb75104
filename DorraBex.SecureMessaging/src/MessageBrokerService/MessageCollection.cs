namespace DorraBex.SecureMessaging.MessageBrokerService
{
    /// <summary>
    /// The messages of one broker request or response, as sent on the wire.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://messagebroker.webservice.raldaro.ixvelor.com")]
    public class MessageCollection
    {
        private Message[] messagesField;

        /// <remarks/>
        public Message[] messages
        {
            get { return this.messagesField; }
            set { this.messagesField = value; }
        }
    }
}
