/*
 * Lists the Property nodes that are in scope, marked in_scope="1" or with no in_scope attribute,
 * and wraps each one in a new DipProperty. The same query supports Count, the indexer and
 * enumeration, so each access sees the node's current contents. The protected query is reused by
 * DipPropertyList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
    public class BaseDipPropertyList : IPropertyList<IProperty>
    {
        private readonly XmlNode _propertyList;

        public BaseDipPropertyList(XmlNode propertyList)
        {
            _propertyList = propertyList;
        }

        public IProperty this[int index]
        {
            get
            {
                // Only indexes beyond the last in-scope property are rejected here.
                if (index > Count - 1)
                {
                    throw new System.IndexOutOfRangeException();
                }
			
                var inScopeNodes = GetInScopeProperties();
                return new DipProperty(inScopeNodes[index]);
            }
        }

        public int Count
        {
            get
            {
                return GetInScopeProperties().Count;
            }
        }

        protected XmlNodeList GetInScopeProperties()
        {
            // The union returns the matching nodes in document order.
            return _propertyList.SelectNodes("Property[@in_scope='1'] | Property[not(@in_scope)]");
        }

        #region Implementation of IEnumerable

        public IEnumerator<IProperty> GetEnumerator()
        {
            // The node set is fetched once when enumeration starts.
            foreach (XmlNode propertyData in GetInScopeProperties().Cast<XmlNode>())
            {
                yield return new DipProperty(propertyData);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
