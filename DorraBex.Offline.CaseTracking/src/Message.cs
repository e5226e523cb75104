using System;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// A reply the client is waiting for: the application (or route) it is for and the kind of
    /// request sent. The MessageReader keeps these in storage until the reply arrives.
    /// </summary>
    [Serializable]
    public class Message
    {
        public Message(string applicationId, string type, string name)
        {
            ApplicationId = applicationId;
            Type = type;
            Name = name;
            Added = DateTime.Now;
        }

        /// <summary>
        /// The application number, or the route id for a case track by route.
        /// </summary>
        public string ApplicationId { get; private set; }

        /// <summary>
        /// The request type as a MessageRequestTypes name, e.g. "AIP" or "CaseTrack".
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// A display name, e.g. the route's name; may be null.
        /// </summary>
        public string Name { get; private set; }

        public DateTime Added { get; private set; }

        /// <summary>
        /// The MessageRequestTypes value of Type; NotSet for a type that has none.
        /// </summary>
        public MessageRequestTypes RequestType
        {
            get { return MessageReader.GetRequestType(Type); }
        }
    }
}
