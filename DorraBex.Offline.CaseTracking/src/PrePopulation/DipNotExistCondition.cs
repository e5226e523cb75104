using System.Xml;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// No DIP (or BTL DIP) exists yet for the source case's application: its case id, with an
    /// illustration reference brought to the application number (see CaseManager.GetCaseID).
    /// </summary>
    public class DipNotExistCondition : IPrePopCondition
    {
        private readonly Case _case;

        public DipNotExistCondition(Case sourceCase)
        {
            _case = sourceCase;
        }

        public bool IsValid()
        {
            string caseId = CaseManager.GetCaseID(_case);
            if (string.IsNullOrEmpty(caseId))
            {
                return true;
            }
            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                return readLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and (type='DIP' or type='BTLDIP')]", caseId)) == null;
            }
        }

        public string Description
        {
            get { return "No DIP exists for the case"; }
        }

        public string ErrorMessage
        {
            get { return "A DIP already exists for this application."; }
        }
    }
}
