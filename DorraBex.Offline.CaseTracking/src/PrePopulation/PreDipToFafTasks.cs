using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The step before a Full Application is generated from a DIP. The DIP's decision is checked
    /// (and brought up to date) by the BeforeFafPrepopulate handler before this runs, so no more
    /// work is needed here.
    /// </summary>
    public class PreDipToFafTasks : PrePrePopTasks
    {
        public PreDipToFafTasks(IFormIllustration sourceFormIllustration, IFormIllustration targetFormIllustration)
        {
            SourceFormIllustration = sourceFormIllustration;
            TargetFormIllustration = targetFormIllustration;
        }

        public IFormIllustration SourceFormIllustration { get; private set; }

        public IFormIllustration TargetFormIllustration { get; private set; }
    }
}
