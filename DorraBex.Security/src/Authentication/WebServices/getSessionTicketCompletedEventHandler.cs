/*
 * Handler signature for the completion of an asynchronous session ticket request.
 */
namespace DorraBex.Security.Authentication.WebServices
{
    public delegate void getSessionTicketCompletedEventHandler(object sender, getSessionTicketCompletedEventArgs e);
}
