/*
 * Event data telling a ProcessMessagesEvent subscriber which kind of messages to process;
 * Scheduler raises it with KfiOffer, and Processor switches on it.
 */
using DorraBex.SecureMessaging.Enums;
using System;

namespace DorraBex.SecureMessaging
{
    public class MessageEventArgs: EventArgs
    {
        #region Properties

        private MessageType messageType;

        public MessageType MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        #endregion

        public MessageEventArgs(MessageType type)
        {
            this.MessageType = type;
        }
    }
}
