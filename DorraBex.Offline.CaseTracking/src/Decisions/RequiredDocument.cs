namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Represent a document required by the new business decision
	/// </summary>
	public class RequiredDocument
	{
		/// <summary>
		/// The document name
		/// </summary>
		public string Name;

		/// <summary>
		/// The rule number requiring this document
		/// </summary>
		public string RuleNumber;
	}
}
