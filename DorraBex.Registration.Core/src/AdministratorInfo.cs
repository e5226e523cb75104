using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace DorraBex.Registration.Core
{
    /// <summary>
    /// The info of an administrator.
    /// </summary>
    public class AdministratorInfo : UserInfo, IXmlSerializable
    {

        #region Nested fields and methods

        /// <summary>
        /// Both lists start empty, never null, so the lookups and the getters work before any XML
        /// is read.
        /// </summary>
        private List<Route> routes = new List<Route>();

        private List<SuperiorUser> superiors = new List<SuperiorUser>();


        /// <summary>
        /// Gets all of the administrator's routes of business.
        /// </summary>
        public IEnumerable<Route> Routes
        {
            // Callers get a read-only wrapper, so they cannot add or remove routes through this
            // property.
            get { return this.routes.AsReadOnly(); }
            // The setter casts, so the value must be a List of Route or an InvalidCastException is
            // thrown.
            internal set { this.routes = (List<Route>) value; }
        }


        /// <summary>
        /// Gets all of the administrator's superior users.
        /// </summary>
        public IEnumerable<SuperiorUser> Superiors
        {
            get { return this.superiors.AsReadOnly(); }
            internal set { this.superiors = (List<SuperiorUser>) value; }
        }


        /// <summary>
        /// Returns the first route whose ID matches, or null when none does.
        /// </summary>
        public Route GetRoute(uint routeID)
        {
            foreach (Route route in this.routes)
            {
                if (route.ID.Equals(routeID))
                {
                    return route;
                }
            }
            return null;
        }


        /// <summary>
        /// Returns a new list of the routes owned by the intermediary; it is empty, not null, when
        /// none match.
        /// </summary>
        public IEnumerable<Route> GetRoutes(uint intermediaryID)
        {
            List<Route> result = new List<Route>();
            foreach (Route route in this.routes)
            {
                if (route.IntermediaryID.Equals(intermediaryID))
                {
                    result.Add(route);
                }
            }
            return result;
        }

        #endregion



        #region IXmlSerializable implementation

        /// <summary>
        /// Creates and populates an instance of <see cref="AdministratorInfo"/> from an XmlReader. This method
        /// overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="AdministratorInfo"/> object.
        /// </param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Populate the routes collection.
            reader.ReadToFollowing("Routes");
            // ReadToFollowing leaves the reader at the end when the element is missing, so the
            // name check skips the block.
            if ("Routes".Equals(reader.LocalName))
            {
                reader.ReadToDescendant("Route");
                while ("Route".Equals(reader.LocalName))
                {
                    Route newRoute = new Route();
                    newRoute.ReadXml(reader);
                    this.routes.Add(newRoute);
                    // Consumes each Route end tag so the reader lands on the next sibling; the
                    // loop stops at the first element not named Route.
                    reader.ReadEndElement();
                }
            }

            // Populate the superiors collection.
            reader.ReadToFollowing("Superiors");
            if ("Superiors".Equals(reader.LocalName))
            {
                reader.ReadToDescendant("SuperiorUser");
                while ("SuperiorUser".Equals(reader.LocalName))
                {
                    SuperiorUser superior = new SuperiorUser();
                    superior.ReadXml(reader);
                    this.superiors.Add(superior);
                    // Same pattern for superiors; each SuperiorUser end tag is consumed before the
                    // loop checks the next name.
                    reader.ReadEndElement();
                }
            }

            // It's important to call the base class functionality last because the ReadXml method reads
            // to the end of the Config element by default. If called in the middle it will result in
            // a lot of exceptions.
            base.ReadXml(reader);
        }

        #endregion
    }
}
