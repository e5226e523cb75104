/*
 * Question-and-answer pair that changePasswordAndPersonalInfo sends as an array. Both strings are
 * nillable elements, and by Order the answer is written before the question.
 */
namespace DorraBex.Registration.Core.WsUserService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://user.webservice.raldaro.ixvelor.com")]
    public class WsPersonalInfo {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string answer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string question { get; set; }
    }
}
