using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
    /// <summary>
    /// Presents the base in-scope property list as IPropertyList&lt;IDipProperty&gt; through
    /// explicit interface members, sharing the base query and bounds check. The indexer converts
    /// the base result with "as", and this succeeds because DipProperty implements both interfaces.
    /// </summary>
    public class DipPropertyList : BaseDipPropertyList, IPropertyList<IDipProperty>
    {
        public DipPropertyList(XmlNode propertyList) : base(propertyList) {}

        IDipProperty IPropertyList<IDipProperty>.this[int index]
        {
            get
            {
                return this[index] as IDipProperty;
            }
        }

        int IPropertyList<IDipProperty>.Count
        {
            get { return Count; }
        }

        IEnumerator<IDipProperty> IEnumerable<IDipProperty>.GetEnumerator()
        {
            foreach (XmlNode propertyData in GetInScopeProperties().Cast<XmlNode>())
            {
                yield return new DipProperty(propertyData);
            }
        }

        /// <summary>
        /// This resolves to the public base enumerator, so the non-generic path yields the same
        /// DipProperty objects.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
