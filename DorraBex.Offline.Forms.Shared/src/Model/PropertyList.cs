/*
 * Presents the Property children of one XML node as an indexable, enumerable list of IProperty
 * wrappers. Only in-scope nodes are counted: those whose in_scope attribute is "1" or absent.
 * Count, the indexer and enumeration each rerun the XPath query, so results follow the current
 * document and every access makes fresh Property objects.
 */
using System;
using System.Xml;

using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class PropertyList : IPropertyList<IProperty>
    {
        private XmlNode propertyList;

        public PropertyList( XmlNode propertyList )
        {
            this.propertyList = propertyList;
        }

        #region IPropertyList Members

        public IProperty this[int index]
        {
            get
            {
                // The index is checked against the in-scope count, so with three in-scope
                // properties, index 3 throws. Positions skip out-of-scope nodes, so index 1 may be
                // the third Property element.
                if ( index > (Count-1) )
                    throw new IndexOutOfRangeException();

                XmlNodeList nodeList = GetInScopeProperties();
                IProperty property = new Property(nodeList[index]) ;

                return property;
            }
        }

        public int Count
        {
            get { return GetInScopeProperties().Count; }
        }

        #endregion

        #region IEnumerable<IProperty> Members

        /// <summary>
        /// As an iterator, this runs the query on the first MoveNext, not when GetEnumerator is
        /// called.
        /// </summary>
        public IEnumerator<IProperty> GetEnumerator()
        {
            var inScopeProperties = GetInScopeProperties();
            
            foreach (XmlNode node in inScopeProperties)
            {
                yield return new Property(node);
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        XmlNodeList GetInScopeProperties()
        {
            return propertyList.SelectNodes("Property[@in_scope='1'] | Property[not(@in_scope)]");
        }
    }
}
