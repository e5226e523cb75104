/*
 * Holds the outcome of an asynchronous getUTCTime call: the raw results, plus the error,
 * cancellation flag and user state kept by the base class.
 */
namespace DorraBex.Security.Authentication.WebServices
{
    public partial class getUTCTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal getUTCTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                // Throws first if the call failed or was cancelled.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
