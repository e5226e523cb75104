/*
 * Holds what a ticket carries for the client: its session key, its authenticators and a map of
 * string properties such as the P2_AUTH entry that UnlockTicket reads. Deserialize reads, from one
 * stream, the authenticator block, then a byte-array session key, then a count and that many
 * key/value string pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DorraBex.Security.Interop;

namespace DorraBex.Security.Authentication
{
	[Serializable]
	public class ClientTicketData
	{
		public ClientTicketData(byte[] sessionKey, ICollection<object> authenticators)
		{
			if (sessionKey == null) 
			{
                throw new ArgumentNullException("sessionKey");
			}
			// The session key is cloned here and on every get and set, so callers never share the
			// stored array.
			this.sessionKey = (byte[]) sessionKey.Clone();

			// A null authenticator collection yields an empty list.
			if (authenticators != null)
			{
				this.authenticators = new List<object>(authenticators);
			}
			else
			{
				this.authenticators = new List<object>();
			}

		}

		public static ClientTicketData Deserialize(Stream stream)
		{
			// Deserialize the authenticators.
			object[] authenticators = AuthenticatorSerializer.Deserialize(stream);

			InteropReader reader = new InteropReader(stream);

			// Read the session key.
			byte[] sessionKey = reader.ReadByteArray();

			// Create the authentication data.
			ClientTicketData authenticationData = new ClientTicketData(sessionKey, authenticators);

			// Read in the property collection.
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				string key = reader.ReadUtf();
				string value = reader.ReadUtf();
				// Add throws on a repeated key, so a stream with duplicate property names fails to
				// deserialize.
				authenticationData.Properties.Add(key, value);
			}

			return authenticationData;
		}

		public IDictionary<string, string> Properties 
		{
			get { return properties; }
		}

		public IList<object> Authenticators 
		{
            get { return authenticators; }
		}

		public byte[] SessionKey 
		{ 
			get { return sessionKey == null ? null : (byte[]) sessionKey.Clone(); }
			set { sessionKey = value != null ? (byte[]) value.Clone() : value; }
		}
		
		private byte[] sessionKey;
		private IDictionary<string, string> properties = new Dictionary<string, string>();
        private IList<object> authenticators = new List<object>();		
	}
}
