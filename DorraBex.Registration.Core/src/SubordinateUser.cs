using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using DorraBex.Registration.Core.Xml;
using DorraBex.Utilities;
using System;

namespace DorraBex.Registration.Core
{
    /// <summary>
    /// Information relating to the subordinate users belonging to an intermediary. This is accessible
    /// via an intermediary administrator.
    /// </summary>
    public class SubordinateUser : IXmlSerializable
    {


        #region Nested properties and methods

        /// <summary>
        /// Role defaults to Administrator when no Role element is read.
        /// </summary>
        private Role userType = Role.Administrator;

        private List<UserPermission> permissions = new List<UserPermission>();

        private bool isActive;

        private string username;

        private string forename;

        private string surname;

        private string emailAddress;


        /// <summary>
        /// Gets whether the subordinate is active or not.
        /// </summary>
        public bool IsActive { get { return this.isActive; }
                               internal set { this.isActive = value; } }


        /// <summary>
        /// Gets the username of the subordinate.
        /// </summary>
        public string Username { get { return this.username; }
                                 internal set { this.username = value; } }


        /// <summary>
        /// Gets the forename of the subordinate.
        /// </summary>
        public string Forename { get { return this.forename; }
                                 internal set { this.forename = value; } }


        /// <summary>
        /// Gets the surname of the subordinate.
        /// </summary>
        public string Surname { get { return this.surname; }
                                internal set { this.surname = value; } }


        /// <summary>
        /// Gets the email address of the subordinate.
        /// </summary>
        public string EmailAddress { get { return this.emailAddress; }
                                     internal set { this.emailAddress = value; } }

        /// <summary>
        /// Gets the user type of the subordinate.
        /// </summary>
        public Role Role
        {
            get { return this.userType; }
            internal set { this.userType = value; }
        }


        /// <summary>
        /// Gets all of the <see cref="UserPermission">permissions</see> associated with this subordinate.
        /// </summary>
        public IEnumerable<UserPermission> Permissions
        {
            // Read-only wrapper; the list can only change through the internal setter.
            get { return this.permissions.AsReadOnly(); }
            internal set { this.permissions = (List<UserPermission>) value; }
        }



        /// <summary>
        /// Checks whether this user has the specified permission.
        /// </summary>
        /// <param name="userPermission">The permission to check for.</param>
        public bool HasPermission(UserPermission userPermission)
        {
            return this.permissions.Contains(userPermission);
        }

        #endregion



        #region IXmlSerializable implementation
        /// <summary>
        /// Returns <c>NULL</c> because an <see cref="XmlSchema"/> isn't required for serialization.
        /// </summary>
        /// <returns>Null;</returns>
        public XmlSchema GetSchema() { return null; }



        /// <summary>
        /// Creates and populates an instance of <see cref="SubordinateUser"/> from an XmlReader. This method
        /// overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="SubordinateUser"/> object.
        /// </param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // The fields are expected in the order written below; one out of place makes the
            // checks after it miss.
            reader.ReadToFollowing("IsActive");
            if ("IsActive".Equals(reader.LocalName))
            {
                this.IsActive = reader.ReadElementContentAsBoolean();
            }

            if ("Username".Equals(reader.LocalName))
            {
                this.Username = reader.ReadElementString();
            }

            if ("Forename".Equals(reader.LocalName))
            {
                this.Forename = reader.ReadElementString();
            }

            if ("Surname".Equals(reader.LocalName))
            {
                this.Surname = reader.ReadElementString();
            }

            if ("EmailAddress".Equals(reader.LocalName))
            {
                this.EmailAddress = reader.ReadElementString();
            }

            if ("Role".Equals(reader.LocalName))
            {
                // Enum.Parse throws on an unknown or differently cased role name.
                this.Role = (Role) Enum.Parse(typeof (Role), reader.ReadElementString());
            }

            if ("Permissions".Equals(reader.LocalName))
            {
                reader.ReadToDescendant("Value");
                while ("Value".Equals(reader.LocalName))
                {
                    string permission = reader.ReadElementString();
                    // Unknown permission names are dropped silently rather than failing the read.
                    if (Enum<UserPermission>.IsNameDefined(permission))
                    {
                        this.permissions.Add(Enum<UserPermission>.ParseName(permission));
                    }
                }
                // Steps past the Permissions end tag.
                reader.Read();
            }
        }


        public void WriteXml(System.Xml.XmlWriter writer)
        {
            IXmlComposer composer = XmlComposerFactory.Instance.GetXmlComposer();
            // Writes each public property by reflection, so the element order follows the property
            // order returned by reflection.
            composer.ComposeXml(writer, this);
        }

        #endregion
    }
}
