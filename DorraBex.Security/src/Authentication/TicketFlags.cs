using System;

namespace DorraBex.Security.Authentication
{
    /// <summary>
    /// Flags of a security ticket, as sent by the server in <c>Ticket.flags</c>.
    /// </summary>
    [Flags]
    public enum TicketFlags
    {
        None = 0,
        /// <summary>A ticket-granting ticket from the password step.</summary>
        Initial = 0x01,
        /// <summary>A session ticket: the user is signed in.</summary>
        Session = 0x02,
        /// <summary>The server demands new credentials.</summary>
        ChangeCredentials = 0x04
    }
}
