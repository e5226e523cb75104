/*
 * Holds a ticket returned by the authentication service: the server identity, flags, expiry,
 * client data and the opaque server ticket bytes. Server, client data and server ticket are
 * required.
 */
using System;
using System.Security.Principal;

namespace DorraBex.Security.Authentication
{
	[Serializable]
	public class SecurityTicket
	{
		public SecurityTicket(IIdentity server, TicketFlags flags, DateTime expires, ClientTicketData clientData, 
			byte[] serverTicket)
		{
			if (server == null) 
			{
				throw new ArgumentNullException("server");
			}

			if (clientData == null) 
			{
				throw new ArgumentNullException("clientData");
			}

			if (serverTicket == null) 
			{
				throw new ArgumentNullException("serverTicket");
			}

			this.server = server;
			this.expires = expires;
			this.flags = flags;
			this.clientData = clientData;
			// The server ticket is copied on entry and on each read, but clientData is kept by
			// reference, so UnlockTicket's change to its session key shows through this ticket.
			this.serverTicket = (byte[]) serverTicket.Clone();
		}

		public IIdentity Server { get { return server; } }
		public TicketFlags Flags { get { return flags; } }
		public DateTime Expires { get { return expires; } }
		public ClientTicketData ClientData { get { return clientData; } }
		public byte[] ServerTicket { get { return (byte[]) serverTicket.Clone(); } }

		private IIdentity server;
		private DateTime expires;
		private TicketFlags flags;
		private ClientTicketData clientData;
		private byte[] serverTicket;
	}
}
