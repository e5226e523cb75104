using System.Xml.Serialization;


namespace DorraBex.Registration.Core
{
    /// <summary>
    /// The info of an intermediary supervisor.
    /// </summary>
    public class SupervisorInfo : IntermediaryInfo, IXmlSerializable
    {

        #region IXmlSerializable implementation

        /// <summary>
        /// Creates and populates an instance of <see cref="SupervisorInfo"/> from an XmlReader.
        /// This method overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="SupervisorInfo"/> object.
        /// </param>
        new public void ReadXml(System.Xml.XmlReader reader)
        {
            // Has no fields of its own and reads exactly as an intermediary does.
            base.ReadXml(reader);
        }

        #endregion
    }
}
