/*
 * XML-serialized subordinate user: active flag, email, names, permissions, type and username, in
 * the element order set by Order 0 to 6.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class SubordinateUser {
        /// <summary>
        /// active is a bool, so it is always written and is false unless set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool active { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string emailAddress { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string forename { get; set; }

        /// <summary>
        /// permissions is written as one wrapper element holding an item element per string; a null
        /// array goes as a nil wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public string[] permissions { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string surname { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string type { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string username { get; set; }
    }
}
