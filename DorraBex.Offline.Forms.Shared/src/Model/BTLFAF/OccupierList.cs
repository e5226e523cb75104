/*
 * Lists the Dependants nodes that are in scope: those with in_scope="1" or with no in_scope
 * attribute. Each is wrapped in a new Occupier on access. Count and the indexer each run the query
 * again.
 */
using System;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model.BTLFAF
{
    internal class OccupierList : IOccupierList
    {
        private readonly XmlNode _occupierList;

        public OccupierList(XmlNode occupierListNode)
        {
            _occupierList = occupierListNode;
        }

        public int Count
        {
            get { return GetInScopeOccupiers().Count; }
        }

        public IOccupier this[int index]
        {
            get
            {
                // Only indexes past the last in-scope occupier are rejected here.
                if (index > Count - 1)
                {
                    throw new System.IndexOutOfRangeException();
                }

                var inScopeOccupiers = GetInScopeOccupiers();
                var dependant = new Occupier(inScopeOccupiers[index]);
                return dependant;
            }
        }

        private XmlNodeList GetInScopeOccupiers()
        {
            return _occupierList.SelectNodes("Dependants[@in_scope='1'] | Dependants[not(@in_scope)]");
        }
    }
}
