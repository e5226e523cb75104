/*
 * Registration reply carrying a one-time password, a return code and a user name.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class RegistrationResult {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string oneTimePassword { get; set; }

        /// <summary>
        /// returnCode is an int, so it reads 0 when the element is absent and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int returnCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string userName { get; set; }
    }
}
