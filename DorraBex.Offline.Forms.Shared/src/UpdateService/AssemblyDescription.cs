namespace DorraBex.Offline.Forms.Shared.UpdateService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1434")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ixvelor.co.uk/webservices/raldaro")]
    public class AssemblyDescription
    {
        /// <remarks/>
        public string Name;

        /// <remarks/>
        public string Version;

        /// <remarks/>
        public string Path;
    }
}
