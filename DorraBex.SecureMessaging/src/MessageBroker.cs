/*
 * Wraps the remote broker service behind a single shared instance and converts between the local
 * Message and MessageCollection types and the service's types. ReceiveMessages turns the outgoing
 * request into service messages with ASCII-encoded bodies, calls the service, and decodes the
 * reply back into local messages. AcknowledgeMessage passes the id straight through. The service
 * client is obtained once, when Instance is initialised.
 */
using System.Text;

using DorraBex.Offline;
using com.ixveLor.ServiceModel;
using DorraBex.SecureMessaging.MessageBrokerService;
using DorraBex.Shared.Utilities;

namespace DorraBex.SecureMessaging
{
    public sealed class MessageBroker
    {
        private IMessageBrokerService service;
        /// <summary>
        /// ASCII is used in both directions, so a body round-trips unchanged only if it holds ASCII
        /// characters; any other character becomes '?'.
        /// </summary>
        private ASCIIEncoding encoding = new ASCIIEncoding();

        private MessageBroker()
        {
            this.service = MessageBroker.LookupService();
        }

        /// <summary>
        /// Static readonly initialisation creates the single instance together with its service
        /// client. A failure in LookupService therefore surfaces as a type initialisation
        /// exception.
        /// </summary>
        public static readonly MessageBroker Instance = new MessageBroker();

        public MessageCollection ReceiveMessages(MessageCollection request)
        {          
            MessageBrokerService.MessageCollection returnedCollection = service.receiveMessages(ConvertMessageCollection(request));
            return ConvertMessageCollection(returnedCollection);
        }

        public void AcknowledgeMessage (string messageID)
        {
            service.acknowledgeMessage(messageID);
        }

        private MessageBrokerService.MessageCollection ConvertMessageCollection(MessageCollection sourceCollection)
        {
            MessageBrokerService.MessageCollection brokerMessages = new MessageBrokerService.MessageCollection();
            // The arrays are sized from the list counts up front, so each message and header is
            // placed by position and keeps its original order.
            MessageBrokerService.Message[] messageList = new MessageBrokerService.Message[sourceCollection.GetMessages().Count];
            int messagePosition = 0;
            foreach (Message message in sourceCollection.GetMessages())
            {
                MessageBrokerService.Message wsMessage = new MessageBrokerService.Message();

                MessageBrokerService.MessageHeader[] headerList = new MessageBrokerService.MessageHeader[message.GetHeaders().Count];
                int headerPosition = 0;
                foreach (MessageHeader messageHeader in message.GetHeaders())
                {
                    MessageBrokerService.MessageHeader wsHeader = new MessageBrokerService.MessageHeader();
                    wsHeader.headerName = messageHeader.Name;
                    // The header value arrays are shared by reference, not copied.
                    wsHeader.headerValues = messageHeader.Values;
                    headerList[headerPosition] = wsHeader;
                    headerPosition++;
                }
                wsMessage.headers = headerList;
                wsMessage.body = encoding.GetBytes(message.Body);
                messageList[messagePosition] = wsMessage;
                messagePosition++;
            }
            brokerMessages.messages = messageList;
            return brokerMessages;
        }

        private MessageCollection ConvertMessageCollection(MessageBrokerService.MessageCollection sourceCollection)
        {
            MessageCollection returnCollection = new MessageCollection();
            // A null messages or headers array in the reply makes the foreach throw; an empty
            // array yields an empty collection.
            foreach (MessageBrokerService.Message wsMessage in sourceCollection.messages)
            {
                Message returnMessage = new Message();
                foreach (MessageBrokerService.MessageHeader wsHeader in wsMessage.headers)
                {
                    returnMessage.AddHeader(wsHeader.headerName, wsHeader.headerValues);
                }
                returnMessage.Body = encoding.GetString(wsMessage.body);
                returnCollection.AddMessage(returnMessage);
            }
            return returnCollection;
        }

        private static MessageBrokerService.IMessageBrokerService LookupService()
        {
            ServiceClientFactory factory = ServiceClientFactory.Factory;
            // The factory chooses the concrete implementation for the interface type, and the cast
            // throws if it returns anything else.
            return (MessageBrokerService.IMessageBrokerService)factory.CreateServiceClient(string.Empty,
                 typeof(MessageBrokerService.IMessageBrokerService));
        }
    }
}
