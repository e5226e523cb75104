/*
 * Lets the results of an XPathNodeIterator be read as XmlNode objects. ToArray, ToArrayList and
 * enumeration each clone the stored iterator before walking it, so the wrapper can be read again
 * and again without consuming the iterator it was given. The private enumerator unwraps each
 * navigator through IHasXmlNode, which navigators over XmlDocument nodes provide; any other
 * navigator makes Current throw ArgumentException.
 */
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System;

namespace DorraBex.Shared.Utilities
{
    public class XmlNodesEnumerable : IEnumerable
    {
        XPathNodeIterator _iterator;
        public XmlNodesEnumerable(XPathNodeIterator iterator)
        {
            _iterator = iterator;
        }

        public XmlNode[] ToArray()
        {
            ArrayList list = new ArrayList();
            IEnumerator enumerator = new XmlNodesEnumerator(_iterator.Clone());
            while (enumerator.MoveNext())
            {
                list.Add(enumerator.Current);
            }

            // ArrayList.ToArray(typeof(XmlNode)) builds a typed array, so the cast holds; with no
            // matches it returns an empty array, which GetXmlNode checks for.
            return (XmlNode[])(list.ToArray(typeof(XmlNode)));
        }

        public ArrayList ToArrayList()
        {
            ArrayList list = new ArrayList();
            IEnumerator enumerator = new XmlNodesEnumerator(_iterator.Clone());
            while (enumerator.MoveNext())
            {
                list.Add(enumerator.Current);
            }

            return list;
        }

        #region IEnumerable Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new XmlNodesEnumerator(_iterator.Clone());
        }
        #endregion

        private class XmlNodesEnumerator : IEnumerator
        {
            XPathNodeIterator _iterator;
            public XmlNodesEnumerator(XPathNodeIterator iterator)
            {
                _iterator = iterator;
            }

            #region IEnumerator Members
            void IEnumerator.Reset()
            {
                // To walk the nodes again, ask for a new enumerator, which works on a fresh clone.
                throw new NotSupportedException("Can't reset this enumerator.");
            }

            object IEnumerator.Current
            {
                get
                {
                    IHasXmlNode node = _iterator.Current as IHasXmlNode;
                    if (node == null)
                    {
                        throw new ArgumentException("Can only traverse XmlNode iterators.");
                    }
                    return node.GetNode();
                }
            }

            bool IEnumerator.MoveNext()
            {
                return _iterator.MoveNext();
            }
            #endregion
        }

    }
}
