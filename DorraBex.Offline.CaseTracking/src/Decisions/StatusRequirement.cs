namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// A document the lender requires before the application can go ahead, as listed on the
	/// decision certificate.
	/// </summary>
	public class StatusRequirement
	{
		public string Name { get; set; }

		public string RuleNumber { get; set; }
	}
}
