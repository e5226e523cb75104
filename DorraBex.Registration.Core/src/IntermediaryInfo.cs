using System;
using System.Collections.Generic;
using DorraBex.Utilities;
using System.Xml.Serialization;

namespace DorraBex.Registration.Core
{
    /// <summary>
    /// The info of an intermediary.
    /// </summary>
    public class IntermediaryInfo : AdministratorInfo, IXmlSerializable
    {

        #region Nested fields and methods

        /// <summary>
        /// Unlike the routes, this list is returned as is, so callers may cast it back and change
        /// it.
        /// </summary>
        private List<SubordinateUser> subordinates = new List<SubordinateUser>();


        private uint registrationID;

        private string postcode;


        /// <summary>
        /// Gets the registration ID of the intermediary.
        /// </summary>
        public uint RegistrationID
        {
            get { return this.registrationID; }
            internal set { this.registrationID = value; }
        }


        /// <summary>
        /// Gets the postcode of the intermediary.
        /// </summary>
        public string Postcode
        {
            get { return this.postcode; }
            internal set { this.postcode = value; }
        }


        /// <summary>
        /// Gets all of the intermediary's subordinates.
        /// </summary>
        public IEnumerable<SubordinateUser> Subordinates
        {
            get { return this.subordinates; }
            // The value must be a List of SubordinateUser or the cast throws.
            internal set { this.subordinates = (List<SubordinateUser>) value; }
        }


        public bool HasSubordinate(string username)
        {
            foreach (SubordinateUser subordinate in this.Subordinates)
            {
                // Matching is ordinal and case-sensitive; a subordinate with a null Username
                // throws a NullReferenceException here.
                if (subordinate.Username.Equals(username)) return true;
            }
            return false;
        }


        public SubordinateUser GetSubordinate(string username)
        {
            foreach (SubordinateUser subordinate in this.Subordinates)
            {
                if (subordinate.Username.Equals(username)) return subordinate;
            }
            return null;
        }


        internal void RemoveSubordinate(SubordinateUser toBeRemoved)
        {
            this.subordinates.Remove(toBeRemoved);
        }



        /// <summary>
        /// Removes an equal entry first so the item ends up once, at the end of the list; equality
        /// is by reference since SubordinateUser does not override Equals.
        /// </summary>
        internal void AddSubordinate(SubordinateUser toBeAdded)
        {
            if (this.subordinates.Contains(toBeAdded))
            {
                this.RemoveSubordinate(toBeAdded);
            }
            this.subordinates.Add(toBeAdded);
        }

        #endregion



        #region IXmlSerializable implementation

        /// <summary>
        /// Creates and populates an instance of <see cref="IntermediaryInfo"/> from an XmlReader. 
        /// This method overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="IntermediaryInfo"/> object.
        /// </param>
        new public void ReadXml(System.Xml.XmlReader reader)
        {
            // Populate the registration ID.
            reader.ReadToDescendant("RegistrationID");
            // RegistrationID must be the first element inside this element; it is read as a signed
            // int and cast, so negative values wrap to large unsigned ones.
            if ("RegistrationID".Equals(reader.LocalName))
            {
                this.RegistrationID = (uint) reader.ReadElementContentAsInt();
            }

            // Read in the postcode.
            if ("Postcode".Equals(reader.LocalName))
            {
                this.Postcode = reader.ReadElementString();
            }

            // Populate the users with subordinate rights.
            if ("Subordinates".Equals(reader.LocalName))
            {
                reader.ReadToDescendant("SubordinateUser");
                while ("SubordinateUser".Equals(reader.LocalName))
                {
                    SubordinateUser subordinate = new SubordinateUser();
                    subordinate.ReadXml(reader);
                    this.subordinates.Add(subordinate);
                    // Consumes each SubordinateUser end tag so the loop can test the next sibling.
                    reader.ReadEndElement();
                }
            }

            // It's important to call the base class functionality last because the ReadXml method reads
            // to the end of the Config element by default. If called in the middle it will result in a
            // lot of exceptions.
            base.ReadXml(reader);
        }

        #endregion
    }
}
