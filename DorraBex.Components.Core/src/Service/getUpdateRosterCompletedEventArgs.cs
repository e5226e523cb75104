namespace DorraBex.Components.Core.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getUpdateRosterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal getUpdateRosterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public ComponentDescriptor[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((ComponentDescriptor[])(this.results[0]));
            }
        }
    }
}
