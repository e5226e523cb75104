/*
 * Matches the WsUserAdministration ImpiInfo field for field in the same XML namespace; postCode
 * goes as a nil element when null, and registrationID is always written.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class ImpiInfo {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string postCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int registrationID { get; set; }
    }
}
