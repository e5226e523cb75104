using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using DorraBex.Registration.Core.Xml;
using DorraBex.Utilities;

namespace DorraBex.Registration.Core
{
    /// <summary>
    /// The scale of fees charged for a type of valuation.
    /// </summary>
    public class ValuationFeeScale : IXmlSerializable
    {
        #region Nested fields and methods

        /// <summary>
        /// Tiers start empty, so a scale with no FeeTiers element has no tiers.
        /// </summary>
        List<ValuationFeeTier> feeTiers = new List<ValuationFeeTier>();

        /// <summary>
        /// Type defaults to MORTRPT when no ValuationType element is read.
        /// </summary>
        private ValuationType valuationType = ValuationType.MORTRPT;

        private int intermediaryId;

        private int routeId;




        /// <summary>
        /// Gets the intermediary ID of the fee scale.
        /// </summary>
        public int IntermediaryID
        {
            get { return this.intermediaryId; }
            internal set { this.intermediaryId = value; }
        }

        /// <summary>
        /// Gets the route ID of the fee scale.
        /// </summary>
        public int RouteID
        {
            get { return this.routeId; }
            internal set { this.routeId = value; }
        }

        /// <summary>
        /// Gets the valuation type of the fee scale.
        /// </summary>
        public ValuationType Type
        {
            get { return this.valuationType; }
            internal set { this.valuationType = value; }
        }

        /// <summary>
        /// Gets the collection of <see cref="ValuationFeeTier"/> that are part of this fee scale.
        /// </summary>
        public IEnumerable<ValuationFeeTier> FeeTiers
        {
            get { return this.feeTiers.AsReadOnly(); }
            internal set { this.feeTiers = (List<ValuationFeeTier>) value; }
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
        /// Creates and populates an instance of <see cref="ValuationFeeScale"/> from an XmlReader. This
        /// method overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="ValuationFeeScale"/> object.
        /// </param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Elements must appear in this order: IntermediaryID, RouteID, Type, FeeTiers.
            reader.ReadToFollowing("IntermediaryID");
            if ("IntermediaryID".Equals(reader.LocalName))
            {
                this.IntermediaryID = reader.ReadElementContentAsInt();
            }

            if ("RouteID".Equals(reader.LocalName))
            {
                this.RouteID = reader.ReadElementContentAsInt();
            }

            if ("Type".Equals(reader.LocalName))
            {
                this.Type = (ValuationType)Enum.Parse(typeof(ValuationType), reader.ReadElementString());
            }

            if ("FeeTiers".Equals(reader.LocalName))
            {
                reader.ReadToDescendant("ValuationFeeTier");
                // Each tier is written under its type name; its end tag is consumed so the loop
                // can test the next sibling.
                while ("ValuationFeeTier".Equals(reader.LocalName))
                {
                    ValuationFeeTier feeTier = new ValuationFeeTier();
                    feeTier.ReadXml(reader);
                    this.feeTiers.Add(feeTier);
                    reader.ReadEndElement();
                }
                // Steps past the FeeTiers end tag.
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
