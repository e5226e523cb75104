/*
 * Connects the polling scheduler to the handler and the broker. On each scheduler tick of type
 * KfiOffer, it builds a query from the handler and, when connected, sends it through
 * MessageBroker.Instance. It then passes every returned message to the handler and acknowledges
 * each one by the id the handler returns. Start and Stop only switch the scheduler's timer on and
 * off.
 */
using System;

using DorraBex.Utilities.Logging;
using DorraBex.Offline;

namespace DorraBex.SecureMessaging
{
    public class Processor
    {
        private readonly KfiOfferHandler _kfiOfferHandler;
        private readonly Scheduler _scheduler;

        public Processor(KfiOfferHandler kfiOfferHandler)
        {
            if (kfiOfferHandler == null)
            {
                throw new ArgumentNullException("kfiOfferHandler");
            }
            // Subscribing in the constructor means ticks reach ProcessMessages as soon as Start is
            // called.
            _scheduler = new Scheduler();
            _scheduler.ProcessMessagesEvent += ProcessMessages;
            _kfiOfferHandler = kfiOfferHandler;

        }

        public void Start()
        {
            _scheduler.StartPolling();
        }

        public void Stop()
        {
            _scheduler.StopPolling();
        }

        private void ProcessMessages(object sender, MessageEventArgs e)
        {
            switch (e.MessageType)
            {
                case Enums.MessageType.KfiOffer:
                    ProcessKfiOfferMessages();
                    break;
            }
        }

        /// <summary>
        /// A null query (no application numbers set) or an offline connection skips the broker
        /// entirely.
        /// </summary>
        private void ProcessKfiOfferMessages()
        {
            Message messageToSend = _kfiOfferHandler.GetQueryMessage();
            if (messageToSend != null)
            {
                MessageCollection requestMessages = new MessageCollection();
                requestMessages.AddMessage(messageToSend);

                //chekc whether we are online. 
                if (!Shared.Utilities.NetworkApplicationManager.IsConnected)
                {
                    return;
                }

                MessageCollection response = MessageBroker.Instance.ReceiveMessages(requestMessages);

                foreach (Message message in response.GetMessages())
                {
                    // A failure in ProcessMessage is not caught here, so it abandons the remaining
                    // messages and propagates to the scheduler, which logs it and counts it.
                    string messageId = _kfiOfferHandler.ProcessMessage(message);
                    try
                    {
                        // An acknowledgement failure is logged and the loop continues, unless the
                        // connection has dropped, in which case processing stops silently.
                        MessageBroker.Instance.AcknowledgeMessage(messageId);
                    }
                    catch
                    {
                        //chekc whether we are online. 
                        if (!Shared.Utilities.NetworkApplicationManager.IsConnected)
                        {
                            return;
                        }
                        Utilities.Logging.Logging.Log.Warn("MessageBroker failed to acknowledge a messsage.");
                    }
                }
            }
        }
    }
}
