/*
 * Holds one audit occurrence as five integer codes, a user name, an application id, an error flag,
 * an optional trace text and the local time it was created. The Id properties return the raw
 * codes. The name properties translate each code through the enumerations built by
 * AuditEnumBuilder, so they work only after BuildEnumerations has run and only for defined values.
 * ToString renders the event as a single Trace element, which AuditWriter stores inside an Entry
 * element of the audit file.
 */
using System;
using System.Security;
using System.Text;
using System.Xml;

namespace DorraBex.Offline.Auditing
{
	/// <summary>
	/// Types of event captured in the Audit Trail. Everything
	/// which isn't provided below are completely arbitrary. You can
	/// have whatever values you want... i.e. Owner = SecurityUser.
	/// </summary>
    public class AuditEvent
    {
        private int m_eventType;
        private int m_location;
        private int m_owner;
        private int m_target;
        private int m_status;
        private string m_trace = string.Empty;
        private string m_userName = string.Empty;
        private string m_applicationId = string.Empty;
        private bool m_isError;
        private DateTime m_time;

        //Constructors
        private AuditEvent() { }

        /// <summary>
        /// Same as the full constructor, with an empty trace.
        /// </summary>
        public AuditEvent(string userName, int eventType, int location, int owner, int target, int status, bool isError, string applicationId)
            : this(userName, eventType, location, owner, target, status, isError, applicationId, string.Empty)
        { }

        public AuditEvent(string userName, int eventType, int location, int owner, int target, int status, bool isError, string applicationId, string trace)
        {
            // Stamped once at construction with local time; nothing here changes it later.
            m_time = DateTime.Now;
            m_userName = userName;
            m_eventType = eventType;
            m_location = location;
            m_owner = owner;
            m_status = status;
            m_target = target;
            m_isError = isError;
            m_trace = trace;
            m_applicationId = applicationId;
        }

        /// <summary>
        /// XORs the codes with the string and time hashes, so equal codes cancel: event 3 and
        /// location 3 contribute 3 ^ 3 = 0. User name and application id must be non-null here.
        /// </summary>
        public override int GetHashCode()
        {
            return m_eventType ^ m_location ^ m_owner ^ m_target ^ m_status ^ m_userName.GetHashCode() ^ m_time.GetHashCode() ^ m_applicationId.GetHashCode();
        }

        public string UserName
        {
            get { return m_userName; }
        }

        public string ApplicationId
        {
            get { return m_applicationId; }
        }

        public int EventTypeId
        {
            get { return m_eventType; }
        }
        /// <summary>
        /// Each name property passes a fixed enumeration name, so the XML schema must define an
        /// Enumeration with exactly that name or the lookup fails.
        /// </summary>
        public string EventType
        {
            get { return AuditEnumBuilder.GetEnumFieldName(m_eventType,"AuditEventTypes"); }
        }

        public int LocationId
        {
            get { return m_location; }
        }
        public string Location
        {
            get { return AuditEnumBuilder.GetEnumFieldName(m_location,"AuditEventLocations"); }
        }

        public int OwnerId
        {
            get { return m_owner; }
        }
        public string Owner
        {
            get { return AuditEnumBuilder.GetEnumFieldName(m_owner,"AuditEventOwners"); }
        }

        public int TargetId
        {
            get { return m_target; }
        }
        public string Target
        {
            get { return AuditEnumBuilder.GetEnumFieldName(m_target,"AuditEventTargets"); }
        }

        public int StatusId
        {
            get { return m_status; }
        }
        /// <summary>
        /// The enumeration name AuditEventStatus is singular, unlike the plural names above.
        /// </summary>
        public string Status
        {
            get { return AuditEnumBuilder.GetEnumFieldName(m_status,"AuditEventStatus"); }
        }

        public bool IsError
        {
            get { return m_isError; }
        }

        public string Trace
        {
            get { return m_trace; }
        }

        public DateTime Time
        {
            get { return m_time; }
        }

        public override string ToString()
        {
            StringBuilder returnValue = new StringBuilder();
            // The time is formatted with the current culture. User name, application id and trace
            // are escaped, because AuditWriter parses this text as XML.
            returnValue.AppendFormat("<Trace event=\"{0}\" location=\"{1}\" owner=\"{2}\" time=\"{3}\" ", m_eventType, m_location, m_owner, m_time);
            returnValue.AppendFormat("target=\"{0}\" status=\"{1}\" user=\"{2}\" application=\"{3}\" ", m_target, m_status, SecurityElement.Escape(m_userName), SecurityElement.Escape(m_applicationId));
            // XmlConvert writes the flag in lowercase, as in error="false", rather than the True
            // or False that bool.ToString gives.
            returnValue.AppendFormat("error=\"{0}\">{1}</Trace>", XmlConvert.ToString(m_isError), SecurityElement.Escape(m_trace));

            return returnValue.ToString();
        }
    }
}
