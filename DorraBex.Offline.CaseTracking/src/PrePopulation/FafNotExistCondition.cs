/*
 * Blocks generating a full application when the shared search index already holds a FAF or BTL FAF
 * entry with the source case's id, querying the index under its read lock.
 */
using System.Xml;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// No full application (FAF or BTL FAF) exists yet for the source DIP's application.
    /// </summary>
    public class FafNotExistCondition : IPrePopCondition
    {
        private readonly Case _case;

        public FafNotExistCondition(Case sourceCase)
        {
            _case = sourceCase;
        }

        public bool IsValid()
        {
            // A case without an id cannot be matched against index entries, so it passes without
            // touching the index.
            if (string.IsNullOrEmpty(_case.CaseID))
            {
                return true;
            }
            // The using block releases the read lock even if the query throws.
            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                return readLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and (type='FAF' or type='BTLFAF')]", _case.CaseID)) == null;
            }
        }

        public string Description
        {
            get { return "No Full Application exists for the case"; }
        }

        public string ErrorMessage
        {
            get { return "A Full Application already exists for this application."; }
        }
    }
}
