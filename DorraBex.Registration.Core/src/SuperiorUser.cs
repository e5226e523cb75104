using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using DorraBex.Registration.Core.Xml;

namespace DorraBex.Registration.Core
{
    /// <summary>
    /// The info of a superior of a subordinate user.
    /// </summary>
    public class SuperiorUser : IXmlSerializable
    {

        #region Nested fields and methods

        /// <summary>
        /// Role defaults to Administrator when no Role element is read.
        /// </summary>
        private Role userType = Role.Administrator;

        private uint registrationID;

        private string forename;

        private string surname;

        private string username;


        /// <summary>
        /// Gets the registration ID of the user.
        /// </summary>
        public uint RegistrationID
        {
            get { return this.registrationID; }
            internal set { this.registrationID = value; }
        }


        /// <summary>
        /// Gets the forename of the superior.
        /// </summary>
        public string Forename
        {
            get { return this.forename; }
            internal set { this.forename = value; }
        }


        /// <summary>
        /// Gets the surname of the superior.
        /// </summary>
        public string Surname
        {
            get { return this.surname; }
            internal set { this.surname = value; }
        }


        /// <summary>
        /// Gets the username of the superior.
        /// </summary>
        public string Username
        {
            get { return this.username; }
            internal set { this.username = value; }
        }


        /// <summary>
        /// Gets the user type of the superior.
        /// </summary>
        public Role Role
        {
            get { return this.userType; }
            internal set { this.userType = value; }
        }

        #endregion



        #region IXmlSerializable implementation
        /// <summary>
        /// Returns <c>NULL</c> because an <see cref="XmlSchema"/> isn't required for serialization.
        /// </summary>
        /// <returns>Null;</returns>
        public XmlSchema GetSchema() { return null; }



        /// <summary>
        /// Creates and populates an instance of <see cref="SuperiorUser"/> from an XmlReader. This method
        /// overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="SuperiorUser"/> object.
        /// </param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.ReadToFollowing("RegistrationID");
            if ("RegistrationID".Equals(reader.LocalName))
            {
                // A registration ID that does not parse as an unsigned number leaves the ID at
                // zero instead of throwing.
                string regID = reader.ReadElementContentAsString();
                uint id = 0;
                if (uint.TryParse(regID, out id))
                {
                    this.RegistrationID = id;
                }
            }

            if ("Forename".Equals(reader.LocalName))
            {
                this.Forename = reader.ReadElementString();
            }

            if ("Surname".Equals(reader.LocalName))
            {
                this.Surname = reader.ReadElementString();
            }

            if ("Username".Equals(reader.LocalName))
            {
                this.Username = reader.ReadElementString();
            }

            // Enum.Parse throws on an unknown or differently cased role name.
            if ("Role".Equals(reader.LocalName))
            {
                this.Role = (Role) Enum.Parse(typeof (Role), reader.ReadElementString());
            }
        }


        public void WriteXml(System.Xml.XmlWriter writer)
        {
            IXmlComposer composer = XmlComposerFactory.Instance.GetXmlComposer();
            composer.ComposeXml(writer, this);
        }

        #endregion
    }
}
