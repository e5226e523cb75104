namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public class UKFormattedAddressType
    {
        public string buildingName { get; set; }

        public string buildingNumber { get; set; }

        public string street { get; set; }

        public string locality { get; set; }

        public string postTown { get; set; }

        public string county { get; set; }

        public string postCode { get; set; }
    }
}
