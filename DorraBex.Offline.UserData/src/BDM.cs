namespace DorraBex.Offline.UserData
{
    using DorraBex.Registration.Core;
	/// <summary>
	/// BDM class
	/// </summary>
	[System.Serializable()]
	public class BDM
		: Intermediary
	{
		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public BDM()
			: base()
		{
			// Overrides the Intermediary role set by the base constructor, which runs first.
			userRole = UserRole.BDM;
			// Every BDM can enable admins regardless of any permission data.
			PowerToEnableAdmins = true;
		}

        /// <summary>
        /// Creates a BDM from the given user information.
        /// </summary>
        public new static BDM CreateFrom(string username, BDMInfo userInfo)
        {
            // userInfo is ignored here, so a BDM carries no postcode or email-forwarding flags
            // beyond the constructor defaults.
            BDM bdm = new BDM();
            return bdm;
        }
	}
}
