/*
 * XML-serialized superior user with the same members and element order as the WsUserAdministration
 * SuperiorUser.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class SuperiorUser {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string forename { get; set; }

        /// <summary>
        /// registrationId is an int, so it is always written, as 0 when unset; the string members
        /// are sent as nil elements when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int registrationId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string surname { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string type { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string username { get; set; }
    }
}
