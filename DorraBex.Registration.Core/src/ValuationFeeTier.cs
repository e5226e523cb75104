using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using DorraBex.Registration.Core.Xml;

namespace DorraBex.Registration.Core
{
    /// <summary>
    /// A tier of the fee charged for a valuation.
    /// </summary>
    public class ValuationFeeTier : IXmlSerializable
    {

        #region Nested fields and methods

        /// <summary>
        /// No check is made that the lower bound is below the upper bound or that tiers do not
        /// overlap.
        /// </summary>
        private int lowerBound;

        private int upperBound;

        private int fee;


        /// <summary>
        /// Gets the lower bound of this fee tier.
        /// </summary>
        public int LowerBound
        {
            get { return this.lowerBound; }
            internal set { this.lowerBound = value; }
        }

        /// <summary>
        /// Gets the upper bound of this fee tier.
        /// </summary>
        public int UpperBound
        {
            get { return this.upperBound; }
            internal set { this.upperBound = value; }
        }

        /// <summary>
        /// Gets the fee belonging to this tier.
        /// </summary>
        public int Fee
        {
            get { return this.fee; }
            internal set { this.fee = value; }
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
        /// Creates and populates an instance of <see cref="ValuationFeeTier"/> from an XmlReader. This
        /// method overrides the default ReadXml method.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> object that is used to generate this
        /// <see cref="ValuationFeeTier"/> object.
        /// </param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Missing elements leave the bounds and the fee at zero.
            reader.ReadToFollowing("LowerBound");
            if ("LowerBound".Equals(reader.LocalName))
            {
                this.LowerBound = reader.ReadElementContentAsInt();
            }

            if ("UpperBound".Equals(reader.LocalName))
            {
                this.UpperBound = reader.ReadElementContentAsInt();
            }

            if ("Fee".Equals(reader.LocalName))
            {
                this.Fee = reader.ReadElementContentAsInt();
            }
        }


        /// <summary>
        /// Writes LowerBound, UpperBound and Fee as elements through the reflective composer.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            IXmlComposer composer = XmlComposerFactory.Instance.GetXmlComposer();
            composer.ComposeXml(writer, this);
        }

        #endregion

    }
}
