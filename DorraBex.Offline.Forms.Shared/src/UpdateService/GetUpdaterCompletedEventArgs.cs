namespace DorraBex.Offline.Forms.Shared.UpdateService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetUpdaterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetUpdaterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public AssemblyDescription[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((AssemblyDescription[])(this.results[0]));
            }
        }
    }
}
