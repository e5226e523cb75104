namespace DorraBex.SecureMessaging.MessageBrokerService
{
    /// <summary>
    /// A message as sent on the wire: its headers and its body bytes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://messagebroker.webservice.raldaro.ixvelor.com")]
    public class Message
    {
        private MessageHeader[] headersField;

        private byte[] bodyField;

        /// <remarks/>
        public MessageHeader[] headers
        {
            get { return this.headersField; }
            set { this.headersField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] body
        {
            get { return this.bodyField; }
            set { this.bodyField = value; }
        }
    }
}
