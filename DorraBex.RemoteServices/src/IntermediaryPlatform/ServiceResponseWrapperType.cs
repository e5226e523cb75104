namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    /// <summary>
    /// The outcome every operation's reply carries: success, or a code and messages saying why not.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public class ServiceResponseWrapperType
    {
        public bool success { get; set; }

        public string code { get; set; }

        public string message { get; set; }

        public string detailedMessage { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("serviceResponseDetail", IsNullable = false)]
        public ServiceResponseDetailType[] serviceResponseDetails { get; set; }
    }
}
