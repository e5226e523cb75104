namespace DorraBex.SecureMessaging.MessageBrokerService
{
    /// <summary>
    /// A header as sent on the wire: a name and its values.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://messagebroker.webservice.raldaro.ixvelor.com")]
    public class MessageHeader
    {
        private string headerNameField;

        private string[] headerValuesField;

        /// <remarks/>
        public string headerName
        {
            get { return this.headerNameField; }
            set { this.headerNameField = value; }
        }

        /// <remarks/>
        public string[] headerValues
        {
            get { return this.headerValuesField; }
            set { this.headerValuesField = value; }
        }
    }
}
