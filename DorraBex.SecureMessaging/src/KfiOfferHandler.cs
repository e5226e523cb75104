/*
 * Builds the periodic query message for a set of application numbers and parses each notification
 * returned for it, raising an event with the parsed values. SetAppNumbersToQuery replaces the
 * shared number list under a lock, and GetQueryMessage builds its body from a copy taken under the
 * same lock. ProcessMessage checks the headers and XML body, raises KfiOfferMessageReceived
 * through OnKfiOfferMessageReceived, and hands back the message id so the caller can acknowledge
 * it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.SystemProfiling;
using DorraBex.Security;

namespace DorraBex.SecureMessaging
{
    public class KfiOfferHandler : IHandler
    {
        public event EventHandler<KfiOfferMessageReceivedEventArgs> KfiOfferMessageReceived;

        public string ProcessMessage(Message message)
        {
            // Exactly one message-id header is accepted, and only the first value of that header
            // is used as the id.
            List<MessageHeader> messageIds = message.GetHeaders().FindAll(delegate(MessageHeader header) { return header.Name == "message-id"; });
            if (messageIds.Count != 1)
            {
                throw new Exception("Either 0 or more than 1 message id header present.");
            }

            string messageId = messageIds[0].Values[0];
            XmlDocument doc = new XmlDocument();
            // The body must be well-formed XML with a kfi-notification root. If an element is
            // missing, SelectSingleNode returns null and reading InnerText throws before the
            // empty-value check below; time-stamp is read but is not part of that check.
            doc.LoadXml(message.Body);

            string applicationNumber = doc.SelectSingleNode("kfi-notification/application-id").InnerText;
            string docRef = doc.SelectSingleNode("kfi-notification/document-id").InnerText;
            string kfiRef = doc.SelectSingleNode("kfi-notification/kfi-reference").InnerText;
            string timeStamp = doc.SelectSingleNode("kfi-notification/time-stamp").InnerText;

            if (string.IsNullOrEmpty(messageId) || string.IsNullOrEmpty(applicationNumber) || string.IsNullOrEmpty(docRef) || string.IsNullOrEmpty(kfiRef))
            {
                throw new Exception("Message contents are null or empty.");
            }

            // Int32.Parse and Convert.ToInt64 throw on non-numeric ids, so the event is raised
            // only when both parse. Handlers run synchronously before the id is returned.
            this.OnKfiOfferMessageReceived(new KfiOfferMessageReceivedEventArgs(Int32.Parse(applicationNumber), System.Convert.ToInt64(docRef), kfiRef, timeStamp));

            return messageId;
        }

        public Message GetQueryMessage()
        {
            Message messageToSend = null;
            IList<int> appNumbers = GetAppNumbersToQuery();
            StringBuilder applicationNumbers = new StringBuilder();
            for (int i = 0; i < appNumbers.Count; i++)
            {
                // Each number is zero-padded to eight digits and joined with colons, e.g. [42,
                // 1234] gives 00000042:00001234; longer numbers are not truncated.
                applicationNumbers.Append(appNumbers[i].ToString().PadLeft(8, '0'));
                if (i < appNumbers.Count - 1)
                {
                    applicationNumbers.Append(":");
                }
            }

            // An empty list yields an empty string, so no message is built and null is returned.
            if (!string.Empty.Equals(applicationNumbers.ToString()))
            {
                messageToSend = new Message();
                messageToSend.AddHeader("message-type", new string[] { "Query" });
                messageToSend.AddHeader("message-version", new string[] { "1.0" });
                messageToSend.Body = string.Format("query://{0}@{1}/KfiOfferPack?application={2}", new object[3] { UserContext.CurrentUsername, SystemProfiler.Instance.SystemID, applicationNumbers });
            }

            return messageToSend;
        }

        /// <summary>
        /// Shared between whoever calls SetAppNumbersToQuery and the polling thread; every access
        /// goes through _lockAppNumsToQuery.
        /// </summary>
        private readonly List<int> _appNumsToQuery = new List<int>();
        private object _lockAppNumsToQuery = new object();

        private IList<int> GetAppNumbersToQuery()
        {
            List<int> localCopy = new List<int>();
            lock (_lockAppNumsToQuery)
            {
                localCopy.AddRange(_appNumsToQuery);
            }

            return localCopy;
        }

        public void SetAppNumbersToQuery(IEnumerable<int> appNumsToQuery)
        {
            lock (_lockAppNumsToQuery)
            {
                _appNumsToQuery.Clear();
                _appNumsToQuery.AddRange(appNumsToQuery);
            }
        }

        protected virtual void OnKfiOfferMessageReceived(KfiOfferMessageReceivedEventArgs e)
        {
            // Copying the delegate first means a concurrent unsubscribe cannot null it between the
            // check and the call.
            EventHandler<KfiOfferMessageReceivedEventArgs> handler = KfiOfferMessageReceived;
            if (handler != null) handler(this, e);
        }
    }
}
