namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// Work done before a target form is generated from a source form. The target id is still
    /// empty at that point. The base set does nothing; targets that need work derive from it.
    /// </summary>
    public class PrePrePopTasks
    {
        /// <summary>
        /// The source form's id (its number, without the type).
        /// </summary>
        public string SourceFormId { get; set; }

        public string TargetFormId { get; set; }

        public virtual void Execute()
        {
        }
    }
}
