/*
 * Read contract returning a list of Case objects, or one Case keyed by id and form type together.
 */
using System.Collections.Generic;

namespace DorraBex.Offline.Storage.StorageIndex
{
    public interface ICaseReader
    {
        IList<Case> GetCases();
        Case GetCase(string caseId, string formType);
    }
}
