/*
 * Turns the document entries of a search index into Case objects. Each method takes the index's
 * read lock and releases it through using once its scan ends. GetCases deserialises every entry,
 * while GetCase returns as soon as it reaches the first entry whose caseID and type texts both
 * match.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DorraBex.Offline.Storage.StorageIndex
{
    /// <summary>
    /// Reads the cases listed in a search index.
    /// </summary>
    public class SearchIndexCaseReader : ICaseReader
    {
        private readonly ISearchIndex _searchIndex;

        public SearchIndexCaseReader(ISearchIndex searchIndex)
        {
            // Null is rejected at construction, so a missing index fails here rather than on the
            // first read.
            if (searchIndex == null) throw new ArgumentNullException("searchIndex");

            _searchIndex = searchIndex;
        }

        public IList<Case> GetCases()
        {
            List<Case> cases = new List<Case>();
            using (XmlReadLock readLock = _searchIndex.Read())
            {
                foreach (XmlNode entry in readLock.Data.SelectNodes("/index/document"))
                {
                    cases.Add(CaseSerialiser.Deserialise(entry));
                }
            }
            return cases;
        }

        /// <summary>
        /// Null when the index has no entry with that case id and form type.
        /// </summary>
        public Case GetCase(string caseId, string formType)
        {
            using (XmlReadLock readLock = _searchIndex.Read())
            {
                foreach (XmlNode entry in readLock.Data.SelectNodes("/index/document"))
                {
                    XmlNode id = entry.SelectSingleNode("caseID");
                    XmlNode type = entry.SelectSingleNode("type");
                    // Entries missing either element are skipped. The comparison is ordinal and
                    // case-sensitive, so a formType of "dip" does not match an entry typed "DIP".
                    if (id != null && type != null && id.InnerText == caseId && type.InnerText == formType)
                    {
                        return CaseSerialiser.Deserialise(entry);
                    }
                }
            }
            return null;
        }
    }
}
