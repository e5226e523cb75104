/*
 * Implements the broker service interface with no remote calls: send and acknowledgeMessage do
 * nothing, receiveMessageHeaders returns an empty collection, and receiveMessages ignores its
 * request and returns one fixed message.
 */
using System.Text;

using DorraBex.SecureMessaging.MessageBrokerService;
using DorraBex.Security;
using DorraBex.Offline.SystemProfiling;

namespace DorraBex.SecureMessaging
{
    public class DummyMessageBroker : IMessageBrokerService
    {
        /// <summary>
        /// Created anew on each receiveMessages call; ASCII encoding turns any non-ASCII character
        /// of the body into '?'.
        /// </summary>
        private ASCIIEncoding encoding;

        public void send(MessageBrokerService.Message message)
        {
        }

        public MessageBrokerService.MessageCollection receiveMessageHeaders(MessageBrokerService.MessageCollection request)
        {
            return new MessageBrokerService.MessageCollection();
        }

        public MessageBrokerService.MessageCollection receiveMessages(MessageBrokerService.MessageCollection request)
        {
            encoding = new ASCIIEncoding();
            MessageBrokerService.MessageCollection messages = new MessageBrokerService.MessageCollection();
            MessageBrokerService.Message message = new MessageBrokerService.Message();
            MessageBrokerService.MessageHeader header = new MessageBrokerService.MessageHeader();
            // The single header is message-id with exactly one value, which matches the one
            // message-id header that KfiOfferHandler.ProcessMessage requires.
            header.headerName = "message-id";
            header.headerValues = new string[] { "1234" };
            message.headers = new MessageBrokerService.MessageHeader[] { header };
            message.body = encoding.GetBytes("<kfi-notification><application-id>538313</application-id><document-id>62</document-id></kfi-notification>");
            messages.messages = new MessageBrokerService.Message[] {message};
            return messages;
        }

        public void acknowledgeMessage (string messageId) 
        {

        }

    }
}
