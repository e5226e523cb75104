using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using DorraBex.Registration.Core.Xml;
using DorraBex.Utilities;

namespace DorraBex.Registration.Core
{
    /// <summary>
    /// Represents the info that is common to all types of user available on
    /// the portal.
    /// </summary>
    public abstract class UserInfo
    {

        #region Nested fields and methods

        /// <summary>
        /// Shared by all user types; subclasses read their own elements first and call this reader
        /// last.
        /// </summary>
        private Title title;

        private string forename;

        private string surname;

        private string emailAddress;

        /// <summary>
        /// MinValue stands for a date of birth that was not supplied.
        /// </summary>
        private DateTime dateOfBirth = DateTime.MinValue;

        private bool isActive;

        private List<UserPermission> permissions = new List<UserPermission>();


        /// <summary>
        /// Gets the title of the user.
        /// </summary>
        public Title Title
        {
            get { return this.title; }
            internal set { this.title = value; }
        }


        /// <summary>
        /// Gets the forename of the user.
        /// </summary>
        public string Forename
        {
            get { return this.forename; }
            internal set { this.forename = value; }
        }


        /// <summary>
        /// Gets the surname of the user.
        /// </summary>
        public string Surname
        {
            get { return this.surname; }
            internal set { this.surname = value; }
        }


        /// <summary>
        /// Gets the email address of the user.
        /// </summary>
        public string EmailAddress
        {
            get { return this.emailAddress; }
            internal set { this.emailAddress = value; }
        }


        /// <summary>
        /// Gets the date of birth of the user.
        /// </summary>
        public DateTime DateOfBirth
        {
            get { return this.dateOfBirth; }
            internal set { this.dateOfBirth = value; }
        }


        /// <summary>
        /// Gets whether this is an active user.
        /// </summary>
        public bool IsActive
        {
            get { return this.isActive; }
            internal set { this.isActive = value; }
        }


        /// <summary>
        /// Gets the permissions associated with this user.
        /// </summary>
        public IEnumerable<UserPermission> Permissions
        {
            get { return this.permissions.AsReadOnly(); }
            // The value must be a List of UserPermission or the cast throws.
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


        /// <summary>
        /// True only when every listed permission is held; an empty sequence returns true.
        /// </summary>
        public bool HasPermissions(IEnumerable<UserPermission> userPermissions)
        {
            bool result = true;
            foreach (UserPermission perm in userPermissions)
            {
                // Keeps looping after the first miss; the result stays false once any permission
                // is absent.
                result = result && this.HasPermission(perm);
            }
            return result;
        }
        #endregion



        #region IXmlSerializable implementation

        /// <summary>
        /// This method is only included to satisfy the requirement to implement <see cref="IXmlSerializable"/>
        /// in all of <c>ixveLor</c>'s data-transfer classes so that they can be correctly serialized in
        /// SOAP requests.
        /// </summary>
        /// <returns>Null.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }



        /// <summary>
        /// Creates and populates an instance of <see cref="UserInfo"/> from an XmlReader. This method
        /// overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="UserInfo"/> object.
        /// </param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            
            // Read in the title of the administrator.
            reader.ReadToFollowing("Title");
            if ("Title".Equals(reader.LocalName))
            {
                // Enum.Parse throws on an unknown or differently cased title.
                this.Title = (Title) Enum.Parse(typeof (Title), reader.ReadElementString());
            }

            // Read in the forename.
            if ("Forename".Equals(reader.LocalName))
            {
                this.Forename = reader.ReadElementString();
            }

            // Read in the surname.
            if ("Surname".Equals(reader.LocalName))
            {
                this.Surname = reader.ReadElementString();
            }

            // Read in the email address.
            if ("EmailAddress".Equals(reader.LocalName))
            {
                this.EmailAddress = reader.ReadElementString();
            }

            // Read in the date of birth.
            if ("DateOfBirth".Equals(reader.LocalName))
            {
                this.DateOfBirth = reader.ReadElementContentAsDateTime();
            }

            // Read in whether the user is active or not.
            if ("IsActive".Equals(reader.LocalName))
            {
                this.IsActive = reader.ReadElementContentAsBoolean();
            }

            // Populate the permissions collection.
            if ("Permissions".Equals(reader.LocalName))
            {
                reader.ReadToDescendant("Value");
                while ("Value".Equals(reader.LocalName))
                {
                    string permission = reader.ReadElementString();
                    // Unknown permission names are skipped instead of failing the read.
                    if (Enum<UserPermission>.IsNameDefined(permission))
                    {
                        UserPermission userPermission = Enum<UserPermission>.ParseName(permission);
                        this.permissions.Add(userPermission);
                    }
                }
                // Steps past the Permissions end tag so the caller continues from the next
                // element.
                reader.Read();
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
