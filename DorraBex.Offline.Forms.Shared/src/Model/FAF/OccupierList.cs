/*
 * Presents the in-scope Dependants elements under an occupier list node as an indexed list,
 * wrapping each one in a new Occupier on every index read.
 */
using System;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    internal class OccupierList : IOccupierList
    {
        private XmlNode occupierList;

        public OccupierList(XmlNode occupierListNode)
        {
            occupierList = occupierListNode;
        }

        #region IOccupierList Members

        public int Count
        {
            get { return getInScopeOccupiers().Count; }
        }

        public IOccupier this[int index]
        {
            get
            {
                if (index > Count - 1)
                {
                    throw new IndexOutOfRangeException();
                }

                //We need to get in scope Dependant nodes only!
                XmlNodeList inScopeOccupier = getInScopeOccupiers();

                Occupier dependant = new Occupier(inScopeOccupier[index]);

                return dependant;
            }
        }

        #endregion

        // Methods
        private XmlNodeList getInScopeOccupiers()
        {
            // An element counts when in_scope is "1" or absent. The indexer's position is within
            // this filtered list, and an index above Count - 1 throws IndexOutOfRangeException.
            return occupierList.SelectNodes("Dependants[@in_scope='1'] | Dependants[not(@in_scope)]");
        }
    }
}
