using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model
{
    /// <summary>
    /// Property list collection for residential applications
    /// </summary>
    public class ResiPropertyList : IPropertyList<IProperty>
    {
        private readonly XmlNode _formData;

        /// <summary>
        /// Creates a new instance of the <see cref="ResiPropertyList"/> class.
        /// </summary>
        /// <param name="formData">The overall form data.</param>
        public ResiPropertyList(XmlNode formData)
        {
            _formData = formData;
        }

        /// <summary>
        /// Gets the property at the specified index.
        /// </summary>
        /// <value></value>
        public IProperty this[int index]
        {
            get
            {
                // Only index 0 is valid, matching a Count that is always 1.
                if (index != 0)
                {
                    throw new System.IndexOutOfRangeException(
                        "Residential applications only ever have one property");
                }
                // Each access builds a new Property over the same data node, so edits go straight
                // to the form XML.
                return new Property(_formData.SelectSingleNode("data"));
            }
        }
        
        /// <summary>
        /// Gets the number of properties in the list.
        /// </summary>
        /// <value></value>
        public int Count
        {
            get { return 1; }
        }

        /// <summary>
        /// Get an enumerator for the list of properties.
        /// </summary>
        public IEnumerator<IProperty> GetEnumerator()
        {
            // Residential deals only have one property
            yield return new Property(_formData.SelectSingleNode("data"));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
