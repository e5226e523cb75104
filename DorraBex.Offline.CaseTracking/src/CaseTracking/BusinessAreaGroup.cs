using System;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// One stage (GROUP) of a business area in a casetrack reply.
    /// </summary>
    public class BusinessAreaGroup
    {
        public string Status { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime? CompletionDate { get; set; }
    }
}
