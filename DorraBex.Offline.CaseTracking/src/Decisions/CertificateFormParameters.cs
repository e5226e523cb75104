using System;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// What a decision in principle certificate shows.
	/// </summary>
	public class CertificateFormParameters
	{
		public string ApplicationNumber { get; set; }

		public DateTime IssueDate { get; set; }

		/// <summary>
		/// The mortgage amount agreed in principle.
		/// </summary>
		public int MortgageValue { get; set; }

		public string[] ApplicantNames { get; set; }

		public StatusRequirement[] StatusRequirements { get; set; }
	}
}
