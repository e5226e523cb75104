namespace DorraBex.RemoteServices.FormSubmission
{
    /// <summary>
    /// The credentials header of the FormSubmission web service; ServiceManager fills it before a call.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.example/webservices/raldaro")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://services.example/webservices/raldaro", IsNullable = false)]
    public class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
