namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Lightweight class to hold applicant information from decision result
	/// </summary>
	public class ApplicantDecision
	{
		private string _Name;
		private int _MonthlyCommitment;

		/// <summary>
		/// The monthly commitment is a whole number.
		/// </summary>
		public ApplicantDecision (string name, int monthlyCommitment)
		{
			_Name = name;
			_MonthlyCommitment = monthlyCommitment;
		}

		public ApplicantDecision()
		{
		}

		/// <summary>
		/// Property to hold the applicant full name
		/// </summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>
		/// Property to hold the applicant monthly commitment allowance
		/// </summary>
		public int MonthlyCommitment
		{
			get { return _MonthlyCommitment; }
			set { _MonthlyCommitment = value; }
		}
	}
}
