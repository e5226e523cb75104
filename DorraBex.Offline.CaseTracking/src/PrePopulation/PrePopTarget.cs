using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// A form that can be pre-populated from a source form, with the conditions for it and the
    /// tasks run before and after the form is generated.
    /// </summary>
    public class PrePopTarget
    {
        public PrePopTarget(IFormIllustration targetFormIllustration, PrePopConditions conditions)
            : this(targetFormIllustration, conditions, new PostPrePopTasks(), new PrePrePopTasks())
        {
        }

        public PrePopTarget(IFormIllustration targetFormIllustration, PrePopConditions conditions, PostPrePopTasks postPrePopTasks, PrePrePopTasks prePrePopTasks)
        {
            TargetFormIllustration = targetFormIllustration;
            Conditions = conditions ?? new PrePopConditions();
            PostPrePopTasks = postPrePopTasks;
            PrePrePopTasks = prePrePopTasks;
        }

        public IFormIllustration TargetFormIllustration { get; private set; }

        public PrePopConditions Conditions { get; private set; }

        public PostPrePopTasks PostPrePopTasks { get; private set; }

        public PrePrePopTasks PrePrePopTasks { get; private set; }

        /// <summary>
        /// The target's RALDARO form type name, e.g. "KFI".
        /// </summary>
        public string TargetName
        {
            get { return TargetFormIllustration.RaldaroFormType.ToString(); }
        }

        public string TargetText
        {
            get { return TargetFormIllustration.CaseTrackingDisplayText; }
        }

        /// <summary>
        /// True when every condition is met.
        /// </summary>
        public bool EvaluateConditions()
        {
            return GetInvalidConditions().Count == 0;
        }

        public PrePopConditions GetInvalidConditions()
        {
            PrePopConditions invalid = new PrePopConditions();
            foreach (IPrePopCondition condition in Conditions)
            {
                if (!condition.IsValid())
                {
                    invalid.Add(condition);
                }
            }
            return invalid;
        }
    }
}
