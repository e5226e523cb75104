// Stand-in for the WSE 3.0 library (Microsoft.Web.Services3): security tokens, written into the
// WS-Security header as XML (a binary token as wsse:BinarySecurityToken with its base64 value).
using System;
using System.Xml;
using Microsoft.Web.Services3.Security.Cryptography;

namespace Microsoft.Web.Services3.Security.Tokens
{
	public abstract class SecurityToken
	{
		private string id = "SecurityToken-" + Guid.NewGuid().ToString("D");

		/// <summary>
		/// The token's wsu:Id in the header.
		/// </summary>
		internal string Id
		{
			get { return id; }
			set { id = value; }
		}

		public abstract bool IsCurrent { get; }

		public abstract bool SupportsDataEncryption { get; }

		public abstract bool SupportsDigitalSignature { get; }

		public abstract KeyAlgorithm Key { get; }

		public abstract bool Equals(SecurityToken token);

		public abstract XmlElement GetXml(XmlDocument document);

		public abstract void LoadXml(XmlElement element);
	}

	/// <summary>
	/// A token whose value is raw bytes of the given value type, carried base64 encoded.
	/// </summary>
	public abstract class BinarySecurityToken : SecurityToken
	{
		private readonly string valueType;

		protected BinarySecurityToken(string valueType)
		{
			this.valueType = valueType;
		}

		protected BinarySecurityToken(XmlElement element, string valueType)
			: this(valueType)
		{
			LoadXml(element);
		}

		public byte[] RawData { get; protected set; }

		public override XmlElement GetXml(XmlDocument document)
		{
			XmlElement element = document.CreateElement(WSSecurity.Prefix, "BinarySecurityToken", WSSecurity.NamespaceURI);
			element.SetAttribute("ValueType", valueType);
			element.SetAttribute("EncodingType", WSSecurity.Base64Binary);
			WSSecurity.SetId(element, Id);
			element.InnerText = Convert.ToBase64String(RawData ?? new byte[0]);
			return element;
		}

		public override void LoadXml(XmlElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");
			if (element.LocalName != "BinarySecurityToken" || element.NamespaceURI != WSSecurity.NamespaceURI || element.GetAttribute("ValueType") != valueType)
				throw new ArgumentException("Not a BinarySecurityToken of value type " + valueType + ".", "element");
			string id = element.GetAttribute("Id", WSSecurity.UtilityNamespaceURI);
			if (id.Length > 0)
				Id = id;
			RawData = Convert.FromBase64String(element.InnerText);
		}
	}
}
