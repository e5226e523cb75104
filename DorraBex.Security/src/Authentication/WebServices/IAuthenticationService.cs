namespace DorraBex.Security.Authentication.WebServices
{
    /// <summary>
    /// The authentication web service: issues ticket-granting and session tickets.
    /// </summary>
    public interface IAuthenticationService
    {
        Ticket getTicketGrantingTicket(TicketGrantingTicketRequest request);

        Ticket getSessionTicket(SessionTicketRequest request);
    }
}
