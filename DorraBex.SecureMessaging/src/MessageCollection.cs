/*
 * An ordered list of messages. AddMessage appends without checks, and GetMessages returns the live
 * list, which MessageBroker reads to size and fill its arrays.
 */
using System.Collections.Generic;

namespace DorraBex.SecureMessaging
{
    public class MessageCollection
    {
        private List<Message> messages;

        public MessageCollection()
        {
            messages = new List<Message>();
        }

        public void AddMessage (Message message)
        {
            messages.Add(message);
        }

        public List<Message> GetMessages()
        {
            return messages;
        }
    }
}
