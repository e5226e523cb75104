namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// Work done once a target form has been generated from a source form. The base set does
    /// nothing; targets that need work derive from it.
    /// </summary>
    public class PostPrePopTasks
    {
        /// <summary>
        /// The source form's id (its number, without the type).
        /// </summary>
        public string SourceFormId { get; set; }

        /// <summary>
        /// The generated form's id.
        /// </summary>
        public string TargetFormId { get; set; }

        public virtual void Execute()
        {
        }
    }
}
