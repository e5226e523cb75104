/*
 * Handler signature the time-stamp client raises when getUTCTime completes asynchronously.
 */
namespace DorraBex.Security.Authentication.WebServices
{
    public delegate void getUTCTimeCompletedEventHandler(object sender, getUTCTimeCompletedEventArgs e);
}
