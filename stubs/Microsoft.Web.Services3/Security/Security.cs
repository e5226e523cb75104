// Stand-in for the WSE 3.0 library (Microsoft.Web.Services3): the WS-Security header (wsse:Security
// with its wsu:Timestamp and tokens) and the filters that write it into outgoing envelopes and read
// it from incoming ones.
using System;
using System.Collections.ObjectModel;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Configuration;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3.Security
{
	internal static class WSSecurity
	{
		public const string Prefix = "wsse";
		public const string NamespaceURI = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
		public const string UtilityPrefix = "wsu";
		public const string UtilityNamespaceURI = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
		public const string Soap12NamespaceURI = "http://www.w3.org/2003/05/soap-envelope";
		public const string Base64Binary = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";

		/// <summary>
		/// Sets the wsu:Id attribute of an element.
		/// </summary>
		public static void SetId(XmlElement element, string id)
		{
			XmlAttribute attribute = element.OwnerDocument.CreateAttribute(UtilityPrefix, "Id", UtilityNamespaceURI);
			attribute.Value = id;
			element.SetAttributeNode(attribute);
		}
	}

	/// <summary>
	/// The contents of one wsse:Security header, for the given actor (empty: the final recipient).
	/// </summary>
	public class Security
	{
		private readonly string actor;
		private readonly Collection<SecurityToken> tokens = new Collection<SecurityToken>();
		private readonly Timestamp timestamp = new Timestamp();

		public Security(string actor)
		{
			this.actor = actor ?? string.Empty;
		}

		public bool MustUnderstand { get; set; }

		public Collection<SecurityToken> Tokens
		{
			get { return tokens; }
		}

		public Timestamp Timestamp
		{
			get { return timestamp; }
		}

		/// <summary>
		/// Writes this header into the envelope's soap:Header, timestamped now.
		/// </summary>
		internal void AddTo(SoapEnvelope envelope)
		{
			string soapNs = envelope.DocumentElement.NamespaceURI;
			XmlElement element = envelope.CreateElement(WSSecurity.Prefix, "Security", WSSecurity.NamespaceURI);
			element.SetAttribute("xmlns:" + WSSecurity.UtilityPrefix, WSSecurity.UtilityNamespaceURI);
			if (MustUnderstand)
				element.SetAttribute("mustUnderstand", soapNs, "1");
			if (actor.Length > 0)
				element.SetAttribute(soapNs == WSSecurity.Soap12NamespaceURI ? "role" : "actor", soapNs, actor);

			timestamp.Created = DateTime.UtcNow;
			element.AppendChild(timestamp.GetXml(envelope));
			foreach (SecurityToken token in tokens)
				element.AppendChild(token.GetXml(envelope));

			envelope.CreateHeader().AppendChild(element);
		}

		/// <summary>
		/// Finds the envelope's wsse:Security header meant for this actor, or null.
		/// </summary>
		internal XmlElement Find(SoapEnvelope envelope)
		{
			XmlElement header = envelope.Header;
			if (header == null)
				return null;
			string soapNs = envelope.DocumentElement.NamespaceURI;
			foreach (XmlNode node in header.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null || element.LocalName != "Security" || element.NamespaceURI != WSSecurity.NamespaceURI)
					continue;
				string target = element.GetAttribute(soapNs == WSSecurity.Soap12NamespaceURI ? "role" : "actor", soapNs);
				if (target == actor)
					return element;
			}
			return null;
		}

		internal void LoadXml(XmlElement element)
		{
			string mustUnderstand = element.GetAttribute("mustUnderstand", element.OwnerDocument.DocumentElement.NamespaceURI);
			MustUnderstand = mustUnderstand == "1" || mustUnderstand == "true";
			XmlElement stamp = element["Timestamp", WSSecurity.UtilityNamespaceURI];
			if (stamp != null)
				timestamp.LoadXml(stamp);
		}
	}

	/// <summary>
	/// The wsu:Timestamp of a security header: when the message was made and how long it holds.
	/// </summary>
	public class Timestamp
	{
		public Timestamp()
		{
			TtlInSeconds = WebServicesConfiguration.SecurityConfiguration.DefaultTtlInSeconds.Value;
			Expires = DateTime.MaxValue;
		}

		/// <summary>
		/// Seconds the message holds after it is made; 0 or less gives no expiry (Expires stays MaxValue).
		/// </summary>
		public int TtlInSeconds { get; set; }

		internal DateTime Created { get; set; }

		internal DateTime Expires { get; set; }

		internal XmlElement GetXml(XmlDocument document)
		{
			XmlElement element = document.CreateElement(WSSecurity.UtilityPrefix, "Timestamp", WSSecurity.UtilityNamespaceURI);
			WSSecurity.SetId(element, "Timestamp-" + Guid.NewGuid().ToString("D"));
			AddTime(element, "Created", Created);
			if (TtlInSeconds > 0)
			{
				Expires = Created.AddSeconds(TtlInSeconds);
				AddTime(element, "Expires", Expires);
			}
			return element;
		}

		internal void LoadXml(XmlElement element)
		{
			XmlElement created = element["Created", WSSecurity.UtilityNamespaceURI];
			XmlElement expires = element["Expires", WSSecurity.UtilityNamespaceURI];
			if (created != null)
				Created = XmlConvert.ToDateTime(created.InnerText, XmlDateTimeSerializationMode.Utc);
			Expires = expires != null ? XmlConvert.ToDateTime(expires.InnerText, XmlDateTimeSerializationMode.Utc) : DateTime.MaxValue;
		}

		private static void AddTime(XmlElement parent, string name, DateTime time)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(WSSecurity.UtilityPrefix, name, WSSecurity.UtilityNamespaceURI);
			element.InnerText = time.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", System.Globalization.CultureInfo.InvariantCulture);
			parent.AppendChild(element);
		}
	}

	/// <summary>
	/// A span of validity from now to the given end.
	/// </summary>
	public class LifeTime
	{
		private readonly DateTime created;
		private readonly DateTime expires;

		public LifeTime(DateTime expires)
		{
			this.created = DateTime.Now;
			this.expires = expires;
		}

		public bool IsCurrent
		{
			get
			{
				DateTime now = DateTime.Now;
				return now >= created && now < expires;
			}
		}
	}

	/// <summary>
	/// Output filter that lets a subclass fill a security header, then writes it into the envelope.
	/// </summary>
	public abstract class SendSecurityFilter : SoapFilter
	{
		private readonly string actor;

		protected SendSecurityFilter(string serviceActor, bool isClient, string clientActor)
		{
			// A client sends to the service, a service to the client.
			actor = isClient ? serviceActor : clientActor;
		}

		public abstract void SecureMessage(SoapEnvelope envelope, Security security);

		public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
		{
			Security security = new Security(actor);
			SecureMessage(envelope, security);
			security.AddTo(envelope);
			return SoapFilterResult.Continue;
		}
	}

	/// <summary>
	/// Input filter that reads the security header meant for this side, refuses an expired message,
	/// lets a subclass validate the header, and then takes the header out of the envelope.
	/// </summary>
	public abstract class ReceiveSecurityFilter : SoapFilter
	{
		private readonly string actor;

		protected ReceiveSecurityFilter(string serviceActor, bool isClient, string clientActor)
		{
			// A client receives what the service sent to it, a service what the client sent.
			actor = isClient ? clientActor : serviceActor;
		}

		public abstract void ValidateMessageSecurity(SoapEnvelope envelope, Security security);

		public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
		{
			Security security = new Security(actor);
			XmlElement element = security.Find(envelope);
			if (element != null)
			{
				security.LoadXml(element);
				int tolerance = WebServicesConfiguration.SecurityConfiguration.TimeToleranceInSeconds.Value;
				if (security.Timestamp.Expires != DateTime.MaxValue && security.Timestamp.Expires.AddSeconds(tolerance) < DateTime.UtcNow)
					throw new SoapHeaderException("The message has expired.", SoapException.ClientFaultCode);
			}
			ValidateMessageSecurity(envelope, security);
			if (element != null)
				element.ParentNode.RemoveChild(element);
			return SoapFilterResult.Continue;
		}
	}
}
