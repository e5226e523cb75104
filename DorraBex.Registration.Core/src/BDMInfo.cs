using System.Xml.Serialization;

namespace DorraBex.Registration.Core
{
    /// <summary>
    /// The registration info relating to a BDM. This is a dummy class that currently has no important
    /// <c>XML</c> elements.
    /// </summary>
    public class BDMInfo : UserInfo, IXmlSerializable
    {
        #region IXmlSerializable

        /// <summary>
        /// Holds no fields of its own, so reading delegates entirely to the common user fields.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
        }

        #endregion
   
    }
}
