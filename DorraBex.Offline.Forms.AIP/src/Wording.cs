/*
 * Five text values sit behind internal properties that code in the same assembly can read and set;
 * each getter returns its backing field unchanged.
 */
namespace DorraBex.Offline.Forms.AIP
{

    /// <summary>
    /// Holds the text for lending company, location, reference limit, commitment and illustration
    /// title; every value is null until set.
    /// </summary>
    public class Wording
	{
		
		internal string LendingCompanyName
		{
			get
			{
				return this.m_LendingCompanyName;
			}

			set
			{
				this.m_LendingCompanyName = value;
			}
		}

		internal string LendingLocation
		{
			get
			{
				return this.m_LendingLocation;
			}

			set
			{
				this.m_LendingLocation = value;
			}
		}

		/// <summary>
		/// This limit is kept as text like the other values, and no numeric check is made when it
		/// is set.
		/// </summary>
		internal string KfiRefLimit
		{
			get
			{
				return this.m_KfiRefLimit;
			}

			set
			{
				this.m_KfiRefLimit = value;
			}
		}

		internal string Commitment
		{
			get
			{
				return this.m_Commitment;
			}

			set
			{
				this.m_Commitment = value;
			}
		}

		internal string IllustrationTitle
		{
			get
			{
				return this.m_IllustrationTitle;
			}

			set
			{
				this.m_IllustrationTitle = value;
			}
		}

		/// <summary>
		/// Each field backs the property of the same name. Setters store null or empty text as
		/// given.
		/// </summary>
		private string m_LendingCompanyName;
		private string m_LendingLocation;
		private string m_KfiRefLimit;
		private string m_Commitment;
		private string m_IllustrationTitle;
	}
}
