using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using DorraBex.Registration.Core.Xml;
using DorraBex.Utilities;

namespace DorraBex.Registration.Core
{
    /// <summary>
    /// The information about a specific route of business belonging to an intermediary administrator.
    /// </summary>
    public class Route : IXmlSerializable
    {
        #region Nested fields and methods

        /// <summary>
        /// Fields keep these defaults when the matching element is absent: zero IDs, MinValue start
        /// date, Unknown FSA level.
        /// </summary>
        private uint id;

        private uint intermediaryId;

        private string name;

        private DateTime startDate = DateTime.MinValue;

        private string insuranceFlag;

        private FsaPermissionLevel fsaPermissionLevel = FsaPermissionLevel.Unknown;

        private DirectValPermission directValPermission;

        private List<RoutePermission> permissions = new List<RoutePermission>();

        private List<ValuationFeeScale> feeScales = new List<ValuationFeeScale>();


        /// <summary>
        /// Gets the route's ID number.
        /// </summary>
        public uint ID
        {
            get { return this.id; }
            internal set { this.id = value; }
        }


        /// <summary>
        /// Gets the ID of the intermediary that owns this route.
        /// </summary>
        public uint IntermediaryID
        {
            get { return this.intermediaryId; }
            internal set { this.intermediaryId = value; }
        }


        /// <summary>
        /// Gets the name of the route of business.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            internal set { this.name = value; }
        }


        /// <summary>
        /// Gets the date that this route of business became active.
        /// </summary>
        public DateTime StartDate
        {
            get { return this.startDate; }
            internal set { this.startDate = value; }
        }


        /// <summary>
        /// Gets a string that identifies the insurer of this route of business.
        /// </summary>
        public string InsuranceFlag
        {
            get { return this.insuranceFlag; }
            internal set { this.insuranceFlag = value; }
        }

        /// <summary>
        /// Gets the <see cref="FsaPermissionLevel">level of FSA permissions</see> of this route
        /// of business.
        /// </summary>
        public FsaPermissionLevel FsaPermissionLevel
        {
            get { return this.fsaPermissionLevel; }
            internal set { this.fsaPermissionLevel = value; }
        }


        /// <summary>
        /// Gets the direct valuation permission, if any.
        /// </summary>
        public DirectValPermission DirectValPermission
        {
            get { return this.directValPermission; }
            internal set { this.directValPermission = value; }
        }


        /// <summary>
        /// Gets the <see cref="RoutePermission">permissions</see> associated with this route of business.
        /// </summary>
        public IEnumerable<RoutePermission> Permissions
        {
            // Returned as is, not wrapped read-only, unlike the user permissions.
            get { return this.permissions; }
             internal set { this.permissions = (List<RoutePermission>) value; }
        }



        /// <summary>
        /// Checks whether this route of business has the specified permission.
        /// </summary>
        /// <param name="routePermission">The permission to check for.</param>
        public bool HasPermission(RoutePermission routePermission)
        {
            // Membership test on the list; duplicate entries from the XML do not change the
            // answer.
            return this.permissions.Contains(routePermission);
        }


        /// <summary>
        /// Gets the list of fees permitted for this route.
        /// </summary>
        public IList<ValuationFeeScale> ValuationFees
        {
            get { return this.feeScales; }
            internal set { this.feeScales = (List<ValuationFeeScale>) value; }
        }


        /// <summary>
        /// Returns the first fee scale of the given type, or null when the route has none.
        /// </summary>
        public ValuationFeeScale GetValuationFeeScale(ValuationType type)
        {
            foreach (ValuationFeeScale feeScale in this.feeScales)
            {
                if (type.Equals(feeScale.Type))
                {
                    return feeScale;
                }
            }
            return null;
        }

        #endregion



        #region IXmlSerializable implementation

        /// <summary>
        /// Returns <c>NULL</c> because an <see cref="XmlSchema"/> isn't required for serialization.
        /// </summary>
        /// <returns>Null;</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }


        /// <summary>
        /// Creates and populates an instance of <see cref="Route"/> from an XmlReader. This method
        /// overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="Route"/> object.
        /// </param>
        public void ReadXml(XmlReader reader)
        {
            // Elements are read only in this fixed order; one that is out of place stops all later
            // checks from matching and is skipped.
            reader.ReadToFollowing("ID");
            if ("ID".Equals(reader.LocalName))
            {
                // Read as a signed int and cast, so a negative value wraps to a large unsigned ID.
                this.ID = (uint) reader.ReadElementContentAsInt();
            }

            if ("IntermediaryID".Equals(reader.LocalName))
            {
                this.IntermediaryID = (uint) reader.ReadElementContentAsInt();
            }

            if ("Name".Equals(reader.LocalName))
            {
                this.Name = reader.ReadElementString();
            }

            if ("StartDate".Equals(reader.LocalName))
            {
                this.StartDate = reader.ReadElementContentAsDateTime();
            }

            if ("InsuranceFlag".Equals(reader.LocalName))
            {
                this.InsuranceFlag = reader.ReadElementString();
            }

            if ("FsaPermissionLevel".Equals(reader.LocalName))
            {
                // Enum.Parse throws on an unknown name and is case-sensitive, so an unrecognised
                // level fails the whole read.
                this.FsaPermissionLevel =
                    (FsaPermissionLevel) Enum.Parse(typeof (FsaPermissionLevel), reader.ReadElementString());
            }

            if ("DirectValPermission".Equals(reader.LocalName))
            {
                this.DirectValPermission =
                    (DirectValPermission) Enum.Parse(typeof (DirectValPermission), reader.ReadElementString());
            }

            if ("Permissions".Equals(reader.LocalName))
            {
                reader.ReadToDescendant("Value");
                while ("Value".Equals(reader.LocalName))
                {
                    // Unknown permission names throw here, whereas the user readers skip them.
                    RoutePermission rPerm = (RoutePermission) Enum.Parse(typeof (RoutePermission),
                        reader.ReadElementString());
                    this.permissions.Add(rPerm);
                }
                // Steps past the Permissions end tag so the next check sees ValuationFees.
                reader.Read();
            }
            
            if ("ValuationFees".Equals(reader.LocalName))
            {
                // Each fee scale is written under its type name, as the routes are; its end tag
                // is consumed so the loop can test the next sibling.
                reader.ReadToDescendant("ValuationFeeScale");
                while ("ValuationFeeScale".Equals(reader.LocalName))
                {
                    ValuationFeeScale feeScale = new ValuationFeeScale();
                    feeScale.ReadXml(reader);
                    this.feeScales.Add(feeScale);
                    reader.ReadEndElement();
                }
                // Steps past the ValuationFees end tag.
                reader.Read();
            }
            
        }


        public void WriteXml(XmlWriter writer)
        {
            // Writing goes through the composer, which emits every public property by reflection.
            IXmlComposer composer = XmlComposerFactory.Instance.GetXmlComposer();
            composer.ComposeXml(writer, this);
        }

        #endregion
    }
}
