/*
 * Holds a message's id, status and response node. The constructor sets them once and read-only
 * properties expose them, without checking for null.
 */
using System.Xml;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    public class MessageReceipt
    {
        private readonly string _messageId;
        private readonly MessageStatus _messageStatus;
        private readonly XmlNode _response;

        public MessageReceipt(string messageId, MessageStatus messageStatus, XmlNode response)
        {
            _messageId = messageId;
            _messageStatus = messageStatus;
            _response = response;
        }

        public string MessageId
        {
            get { return _messageId; }
        }

        public XmlNode Response
        {
            get { return _response; }
        }

        public MessageStatus MessageStatus
        {
            get { return _messageStatus; }
        }
    }
}
