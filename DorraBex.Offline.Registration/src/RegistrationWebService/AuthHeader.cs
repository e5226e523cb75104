/*
 * SOAP header carrying a user name and password with registration service calls. The XmlElement
 * Order values put UserName before Password when serialized. XmlRoot places the header element in
 * the service's namespace.
 */
namespace DorraBex.Offline.Registration.RegistrationWebService
{
    /// <summary>
    /// The credentials header of the registration web service; ServiceManager fills it before a call.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ixvelor.co.uk/webservices/raldaro")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://ixvelor.co.uk/webservices/raldaro", IsNullable = false)]
    public class AuthHeader : System.Web.Services.Protocols.SoapHeader
    {
        private string userNameField;

        private string passwordField;

        /// <summary>
        /// Once one element of a type has an Order, XmlSerializer requires Order on every public
        /// element of that type, so any new member needs one too.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string UserName
        {
            get { return this.userNameField; }
            set { this.userNameField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string Password
        {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }
    }
}
