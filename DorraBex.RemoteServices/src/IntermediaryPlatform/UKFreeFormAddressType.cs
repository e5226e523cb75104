namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public class UKFreeFormAddressType
    {
        [System.Xml.Serialization.XmlElementAttribute("addressLine", Order = 0)]
        public string[] addressLine { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string postCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string country { get; set; }
    }
}
