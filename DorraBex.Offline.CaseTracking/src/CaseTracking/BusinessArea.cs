using System.Collections.Generic;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// One business area (BUSINESSAREA) of a casetrack reply, with its stages in reply order.
    /// </summary>
    public class BusinessArea
    {
        public BusinessArea()
        {
            Groups = new List<BusinessAreaGroup>();
        }

        public string Name { get; set; }

        public string Status { get; set; }

        public IList<BusinessAreaGroup> Groups { get; private set; }
    }
}
