/*
 * Serializable record pairing one fee with a lowerBound and an upperBound, written as XML elements
 * in that order. Because all three are non-nullable ints, every one is always written, and an
 * unset one is sent as 0.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class ValuationFeeTier {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int fee { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int lowerBound { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int upperBound { get; set; }
    }
}
