namespace DorraBex.Offline.Forms.Shared.UpdateService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1434")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ixvelor.co.uk/webservices/raldaro")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://ixvelor.co.uk/webservices/raldaro", IsNullable=false)]
    public class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        /// <remarks/>
        public string UserName;

        /// <remarks/>
        public string Password;
    }
}
