using System.Collections.Generic;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The conditions a pre-population target has to meet.
    /// </summary>
    public class PrePopConditions : List<IPrePopCondition>
    {
    }
}
