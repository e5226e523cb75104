/*
 * XML-serialized registration request whose five elements are written in Order 0 to 4. Every
 * member is a reference type marked nullable, so a null value is sent as a nil element rather than
 * left out.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class RegistrationRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string existingUserName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public ImpiInfo impiInfo { get; set; }

        /// <summary>
        /// userAbilities is written as one wrapper element holding an item element per string.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public string[] userAbilities { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public UserInfo userInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string userRole { get; set; }
    }
}
