/*
 * Presents the Purpose children of an additional-borrowing node as an indexable, enumerable
 * sequence of AdditionalBorrowingPurpose wrappers, counting only purposes treated as in scope.
 * Count, the indexer and enumeration each re-run the same XPath query, so all of them see the XML
 * as it is at the moment of the call and nothing is cached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class AdditionalBorrowingPurposeList : IEnumerable<AdditionalBorrowingPurpose>
    {
        private readonly XmlNode _purposeList;

        public AdditionalBorrowingPurposeList(XmlNode purposeList)
        {
            _purposeList = purposeList;
        }

        public AdditionalBorrowingPurpose this[int index]
        {
            get
            {
                // With two in-scope purposes, index 2 fails this test and throws; the query then
                // runs a second time for the lookup itself.
                if (index > Count - 1)
                {
                    throw new System.IndexOutOfRangeException();
                }

                var purposes = GetInScopePurposes();

                var purpose = new AdditionalBorrowingPurpose(purposes[index]);

                return purpose;
            }
        }

        public int Count
        {
            get { return GetInScopePurposes().Count; }
        }

        private XmlNodeList GetInScopePurposes()
        {
            // A purpose counts when its in_scope attribute is '1' or absent, so in_scope='0' drops
            // it; the XPath union returns nodes in document order.
            return _purposeList.SelectNodes("Purpose[@in_scope='1'] | Purpose[not(@in_scope)]");
        }

        public IEnumerator<AdditionalBorrowingPurpose> GetEnumerator()
        {
            foreach (var newPurchaseNode in GetInScopePurposes().Cast<XmlNode>())
            {
                yield return new AdditionalBorrowingPurpose(newPurchaseNode);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
