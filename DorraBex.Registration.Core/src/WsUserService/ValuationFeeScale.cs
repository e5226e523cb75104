/*
 * Carries a valuation fee scale in the user web service's XML shape, with elements serialized in
 * the Order given and tiers as item elements under feeTiers.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class ValuationFeeScale {
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public ValuationFeeTier[] feeTiers { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int intermediaryId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int routeId { get; set; }

        /// <summary>
        /// The type is a plain string, and a null one is sent as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string valuationType { get; set; }
    }
}
