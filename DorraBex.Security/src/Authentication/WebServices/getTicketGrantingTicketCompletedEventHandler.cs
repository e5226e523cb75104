/*
 * Handler signature for the completion of an asynchronous ticket-granting ticket request.
 */
namespace DorraBex.Security.Authentication.WebServices
{
    public delegate void getTicketGrantingTicketCompletedEventHandler(object sender, getTicketGrantingTicketCompletedEventArgs e);
}
