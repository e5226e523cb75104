/*
 * Holds a string body and an ordered list of headers. AddHeader appends, so duplicate names are
 * kept, and GetHeaders returns the live list rather than a copy.
 */
using System.Collections.Generic;

namespace DorraBex.SecureMessaging
{
    public class Message
    {
        private string body;

        public string Body
        {
            get { return body; }
            set { body = value; }
        }
        private List<MessageHeader> headers;

        public Message()
        {
            headers = new List<MessageHeader>();
        }

        public void AddHeader(string name, string[] values)
        {
            headers.Add(new MessageHeader(name, values));
        }

        public List<MessageHeader> GetHeaders()
        {
            return headers;
        }
    }
}
