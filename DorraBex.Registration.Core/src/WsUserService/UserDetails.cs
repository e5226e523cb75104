/*
 * XML-serialized account details: active flag, registration info, permissions, role, routes,
 * subordinates, superiors and personal details, in the element order set by Order 0 to 7.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class UserDetails {
        /// <summary>
        /// active is a bool, so it is always written and is false unless set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool active { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public ImpiInfo impiInfo { get; set; }

        /// <summary>
        /// Each array member is written as a wrapper element holding one item element per entry; a
        /// null array goes as a nil wrapper rather than being left out.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public string[] permissions { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string role { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public Route[] routes { get; set; }

        /// <summary>
        /// subordinates and superiors nest the SubordinateUser and SuperiorUser types of this
        /// namespace, so each item element carries that type's own fields in their set order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public SubordinateUser[] subordinates { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public SuperiorUser[] superiors { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public UserInfo userInfo { get; set; }
    }
}
