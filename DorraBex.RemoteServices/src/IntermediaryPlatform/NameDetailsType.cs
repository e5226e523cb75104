namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    /// <summary>
    /// A person's name; Item holds either one forename (string) or a ForenamesListType.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public class NameDetailsType
    {
        public TitleType title { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("forename", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("forenames", typeof(ForenamesListType))]
        public object Item { get; set; }

        public string surname { get; set; }
    }
}
