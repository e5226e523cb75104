/*
 * Carries a route of business in the user web service's XML shape. XmlSerializer writes and reads
 * its public properties as elements in the Order given. Each array is wrapped in one element that
 * holds an item element per entry.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class Route {
        /// <summary>
        /// IsNullable=true makes a null value travel as an element marked xsi:nil instead of being
        /// left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string directValPermission { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public ValuationFeeScale[] feeScales { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string fsaPermission { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string insuranceFlag { get; set; }

        /// <summary>
        /// This is a value type without IsNullable, so the element is always written, as 0 when
        /// unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int intermediaryId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string name { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public string[] permissions { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int routeId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<System.DateTime> startDate { get; set; }
    }
}
