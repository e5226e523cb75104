namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public class ServiceResponseDetailType
    {
        public ServiceResponseType responseType { get; set; }

        public string identifier { get; set; }

        public string host { get; set; }

        public string description { get; set; }
    }
}
