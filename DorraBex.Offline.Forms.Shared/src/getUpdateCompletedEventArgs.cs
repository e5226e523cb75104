/*
 * Carries the outcome of an asynchronous getUpdate web service call to its completion handlers.
 * The raw results array is kept as passed in, and Result unpacks only its first element.
 */
namespace DorraBex.Offline.Forms.Shared
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getUpdateCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal getUpdateCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState)
            :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public ComponentUpdate Result
        {
            get
            {
                // Throws when the call failed or was cancelled, so the cast below only runs on a
                // completed call.
                this.RaiseExceptionIfNecessary();
                return ((ComponentUpdate)(this.results[0]));
            }
        }
    }
}
