namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public class AccountHolderType
    {
        public NameDetailsType nameDetails { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime dateOfBirth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateOfBirthSpecified { get; set; }

        public PartyRoleType partyRole { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("address", IsNullable = false)]
        public DeclaredAddressType[] addresses { get; set; }
    }
}
