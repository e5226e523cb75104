using System.Collections.Generic;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The forms a source form can pre-populate.
    /// </summary>
    public class PrePopTargets : List<PrePopTarget>
    {
        /// <summary>
        /// The target for the given kind of form, or null.
        /// </summary>
        public PrePopTarget GetTargetByFormIllustration(IFormIllustration formIllustration)
        {
            return Find(target => target.TargetFormIllustration.Equals(formIllustration));
        }
    }
}
