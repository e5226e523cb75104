using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;
using com.ixveLor.ServiceModel;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.CaseTracking.ResponseEntities;
using DorraBex.Offline.CaseTracking.MessageService;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.CaseTracking
{
    public delegate void StatusTextHandler(string message);

    public delegate void FormSubmissionMessageHandler(XmlElement message);

    public delegate void CasetrackApplicationMessageHandler(CasetrackApplicationResponse response);

    public delegate void CasetrackRouteMessageHandler(CasetrackRouteResponse response);

    public delegate void CaseTrackMessageFailedHandler(Message message, string reason);

    /// <summary>
    /// Collects the lender's replies to submitted forms and case track requests. Each request sent
    /// is registered (Add) as a pending message, kept in the user's storage; while any are pending
    /// the message service is polled. A reply is a MESSAGE element whose id attribute is the
    /// application number (or route id), whose type attribute is the MessageRequestTypes number
    /// and whose messageId attribute identifies it for marking as read. Case track replies are
    /// read into responses; form replies (decisions) are passed on with their type attribute set
    /// to the type's name ("AIP", "BTLDIP"...).
    /// </summary>
    public class MessageReader
    {
        private const string PollIntervalKey = "MessageReader.PollInterval";

        private static MessageReader _instance;
        private static readonly object InstanceLock = new object();

        private readonly object _pendingLock = new object();
        private readonly ArrayList _pending;
        private readonly IStorageManager _storage;
        private Timer _timer;
        private int _polling;
        private IMessageService _messageService;

        public event StatusTextHandler UpdateStatusText;

        public event FormSubmissionMessageHandler FormSubmissionMessageReceived;

        public event CasetrackApplicationMessageHandler CasetrackApplicationMessageReceived;

        public event CasetrackRouteMessageHandler CasetrackRouteMessageReceived;

        public event CaseTrackMessageFailedHandler CaseTrackMessageFailed;

        public MessageReader(IStorageManager storage, IMessageService messageService)
        {
            _storage = storage;
            _messageService = messageService;
            _pending = (storage.Contains(StorageManager.PENDING_MESSAGES_KEY) ? storage.GetData(StorageManager.PENDING_MESSAGES_KEY) as ArrayList : null) ?? new ArrayList();
        }

        /// <summary>
        /// The reader of the logged in user; null before Initialise.
        /// </summary>
        public static MessageReader Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Creates the reader for the logged in user, loading the messages still pending from the
        /// user's storage.
        /// </summary>
        public static void Initialise()
        {
            lock (InstanceLock)
            {
                if (_instance != null)
                {
                    _instance.StopPolling();
                }
                _instance = new MessageReader(new StorageManager(), null);
            }
        }

        /// <summary>
        /// Stops polling and drops the reader, e.g. at logout.
        /// </summary>
        public static void Reset()
        {
            lock (InstanceLock)
            {
                if (_instance != null)
                {
                    _instance.StopPolling();
                }
                _instance = null;
            }
        }

        /// <summary>
        /// A copy of the messages still waiting for a reply.
        /// </summary>
        public IList<Message> PendingMessages
        {
            get
            {
                lock (_pendingLock)
                {
                    List<Message> copy = new List<Message>();
                    foreach (Message message in _pending)
                    {
                        copy.Add(message);
                    }
                    return copy;
                }
            }
        }

        private IMessageService Service
        {
            get
            {
                if (_messageService == null)
                {
                    _messageService = (IMessageService)ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(IMessageService));
                }
                return _messageService;
            }
        }

        public void Add(string applicationId, MessageRequestTypes requestType)
        {
            Add(applicationId, requestType.ToString(), null);
        }

        public void Add(string applicationId, MessageRequestTypes requestType, string name)
        {
            Add(applicationId, requestType.ToString(), name);
        }

        public void Add(string applicationId, string type)
        {
            Add(applicationId, type, null);
        }

        /// <summary>
        /// Registers a reply to wait for; registering the same application and type again keeps
        /// one entry.
        /// </summary>
        public void Add(string applicationId, string type, string name)
        {
            if (string.IsNullOrEmpty(applicationId))
            {
                return;
            }

            lock (_pendingLock)
            {
                if (IndexOf(applicationId, type) < 0)
                {
                    _pending.Add(new Message(applicationId, type, name));
                    Save();
                }
            }
            StartPolling();
        }

        /// <summary>
        /// Stops waiting for the reply; nothing happens when none is pending.
        /// </summary>
        public void Remove(string applicationId, string type)
        {
            lock (_pendingLock)
            {
                int index = IndexOf(applicationId, type);
                if (index >= 0)
                {
                    _pending.RemoveAt(index);
                    Save();
                }
            }
        }

        /// <summary>
        /// Polls now, on a worker thread, and then every poll interval
        /// (SystemOptions "MessageReader.PollInterval", milliseconds, default one minute).
        /// </summary>
        public void PollForMessages()
        {
            StartPolling();
        }

        /// <summary>
        /// Asks the message service for the replies to the pending messages and hands each one on.
        /// Returns the number of replies handled.
        /// </summary>
        public int Poll()
        {
            if (Interlocked.Exchange(ref _polling, 1) == 1)
            {
                return 0;
            }

            try
            {
                List<Message> pending = (List<Message>)PendingMessages;
                if (pending.Count == 0 || !NetworkApplicationManager.IsConnected)
                {
                    return 0;
                }

                OnUpdateStatusText("Checking for messages...");
                string reply = Service.GetMessages(BuildRequest(pending));

                int handled = HandleReply(reply);
                OnUpdateStatusText(handled == 0 ? string.Empty : string.Format("{0} message(s) received", handled));
                return handled;
            }
            catch (Exception ex)
            {
                Logging.Log.Error("Failed to retrieve messages", ex);
                OnUpdateStatusText("Unable to check for messages");
                return 0;
            }
            finally
            {
                Interlocked.Exchange(ref _polling, 0);
            }
        }

        /// <summary>
        /// The request listing the pending messages:
        /// &lt;Messages&gt;&lt;Message applicationId=".." type="n" /&gt;...&lt;/Messages&gt;.
        /// </summary>
        internal static string BuildRequest(IEnumerable<Message> pending)
        {
            XmlDocument request = new XmlDocument();
            XmlElement root = request.CreateElement("Messages");
            request.AppendChild(root);
            foreach (Message message in pending)
            {
                XmlElement element = request.CreateElement("Message");
                element.SetAttribute("applicationId", message.ApplicationId);
                element.SetAttribute("type", ((int)message.RequestType).ToString(CultureInfo.InvariantCulture));
                root.AppendChild(element);
            }
            return request.OuterXml;
        }

        /// <summary>
        /// Handles each MESSAGE of a GetMessages reply whose application and type are pending, and
        /// marks the handled ones as read.
        /// </summary>
        public int HandleReply(string reply)
        {
            if (string.IsNullOrEmpty(reply))
            {
                return 0;
            }

            XmlDocument document = new XmlDocument();
            document.LoadXml(reply);

            int handled = 0;
            List<string> readIds = new List<string>();
            foreach (XmlElement element in document.SelectNodes("//MESSAGE"))
            {
                int typeNumber;
                int.TryParse(element.GetAttribute("type"), out typeNumber);
                MessageRequestTypes requestType = (MessageRequestTypes)typeNumber;
                string applicationId = element.GetAttribute("id");

                Message message = TakePending(applicationId, requestType);
                if (message == null)
                {
                    continue;
                }

                if (requestType == MessageRequestTypes.CaseTrack)
                {
                    HandleCaseTrackReply(element, message);
                }
                else
                {
                    element.SetAttribute("type", requestType.ToString());
                    FormSubmissionMessageHandler handler = FormSubmissionMessageReceived;
                    if (handler != null)
                    {
                        handler(element);
                    }
                }

                handled++;
                string messageId = element.GetAttribute("messageId");
                if (!string.IsNullOrEmpty(messageId))
                {
                    readIds.Add(messageId);
                }
            }

            if (readIds.Count > 0)
            {
                StringBuilder readXml = new StringBuilder("<Messages>");
                foreach (string messageId in readIds)
                {
                    readXml.AppendFormat("<MessageId>{0}</MessageId>", System.Security.SecurityElement.Escape(messageId));
                }
                readXml.Append("</Messages>");
                Service.ReadMessages(readXml.ToString());
            }

            return handled;
        }

        /// <summary>
        /// The MessageRequestTypes value named by a type text (ignoring case); "DIP" is the "AIP"
        /// request. Unknown types are NotSet.
        /// </summary>
        public static MessageRequestTypes GetRequestType(string type)
        {
            if (string.Equals(type, "DIP", StringComparison.OrdinalIgnoreCase))
            {
                return MessageRequestTypes.AIP;
            }

            MessageRequestTypes requestType;
            if (!string.IsNullOrEmpty(type) && Enum.TryParse(type, true, out requestType) && Enum.IsDefined(typeof(MessageRequestTypes), requestType))
            {
                return requestType;
            }
            return MessageRequestTypes.NotSet;
        }

        private void HandleCaseTrackReply(XmlElement element, Message message)
        {
            try
            {
                if (CasetrackResponseReader.IsByRoute(element))
                {
                    CasetrackRouteResponse response = CasetrackResponseReader.LoadByRoute(element);
                    CasetrackRouteMessageHandler handler = CasetrackRouteMessageReceived;
                    if (handler != null)
                    {
                        handler(response);
                    }
                }
                else
                {
                    CasetrackApplicationResponse response = CasetrackResponseReader.LoadByApplication(element);
                    CasetrackApplicationMessageHandler handler = CasetrackApplicationMessageReceived;
                    if (handler != null)
                    {
                        handler(response);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error("Failed to read a case track reply", ex);
                CaseTrackMessageFailedHandler failed = CaseTrackMessageFailed;
                if (failed != null)
                {
                    failed(message, ex.Message);
                }
            }
        }

        private Message TakePending(string applicationId, MessageRequestTypes requestType)
        {
            lock (_pendingLock)
            {
                for (int i = 0; i < _pending.Count; i++)
                {
                    Message message = (Message)_pending[i];
                    if (message.ApplicationId == applicationId && message.RequestType == requestType)
                    {
                        _pending.RemoveAt(i);
                        Save();
                        return message;
                    }
                }
            }
            return null;
        }

        private int IndexOf(string applicationId, string type)
        {
            MessageRequestTypes requestType = GetRequestType(type);
            for (int i = 0; i < _pending.Count; i++)
            {
                Message message = (Message)_pending[i];
                if (message.ApplicationId == applicationId && message.RequestType == requestType)
                {
                    return i;
                }
            }
            return -1;
        }

        private void Save()
        {
            _storage.Add(StorageManager.PENDING_MESSAGES_KEY, _pending);
        }

        private void StartPolling()
        {
            if (_timer == null)
            {
                int interval = SystemOptions.TryGet<int>(PollIntervalKey, 60000);
                _timer = new Timer(delegate { Poll(); }, null, 0, interval);
            }
        }

        private void StopPolling()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        private void OnUpdateStatusText(string text)
        {
            StatusTextHandler handler = UpdateStatusText;
            if (handler != null)
            {
                handler(text);
            }
        }
    }
}
