/*
 * Represents an intermediary user with two extra flags: power to enable admins and receipt of
 * subordinates' case emails. CreateFrom reads both from IntermediaryInfo permissions and also
 * copies the postcode. The Supervisor and BDM subclasses use their own factories, so these
 * permission checks do not run for them.
 */
namespace DorraBex.Offline.UserData
{
    using DorraBex.Registration.Core;
	/// <summary>
	/// Intermediary class
	/// </summary>
	[System.Serializable()]
	public class Intermediary
		: User
	{
		#region Fields
        private bool m_bPowerToEnableAdmins;
        private bool m_bReceiveAllChildrensEmails;
		#endregion Fields
		
		#region Constructors
		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public Intermediary()
			: base()
		{
			// Replaces the Unknown role set by the User constructor. Subclass constructors set
			// their own role after this runs.
			userRole = UserRole.Intermediary;
		}

        /// <summary>
        /// Creates an intermediary from the given user information.
        /// </summary>
        public new static Intermediary CreateFrom(string username, IntermediaryInfo userInfo)
        {
            Intermediary intermediary = new Intermediary();
            intermediary.PostCode = userInfo.Postcode;
            intermediary.PowerToEnableAdmins = userInfo.HasPermission(UserPermission.EnableAdministrators);
            intermediary.ReceiveAllChildrensEmails = userInfo.HasPermission(UserPermission.ReceiveSubordinateCaseEmails);
            return intermediary;
        }

		#endregion Constructors
		
		#region Properties
		public bool PowerToEnableAdmins
		{
			get { return m_bPowerToEnableAdmins; }
			set { m_bPowerToEnableAdmins = value; }
		}
        public bool ReceiveAllChildrensEmails
        {
            get { return m_bReceiveAllChildrensEmails; }
            set { m_bReceiveAllChildrensEmails = value; }
        }
		#endregion Properties
	}
}
