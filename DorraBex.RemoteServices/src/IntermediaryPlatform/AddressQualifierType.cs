namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    /// <summary>
    /// No caller reads or sends this value; UNKNOWN stands for every value the service may use.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public enum AddressQualifierType
    {
        UNKNOWN
    }
}
