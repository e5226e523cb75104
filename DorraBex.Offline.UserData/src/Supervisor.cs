namespace DorraBex.Offline.UserData
{
    using DorraBex.Registration.Core;
	/// <summary>
	/// Supervisor class
	/// </summary>
	[System.Serializable()]
	public class Supervisor
		: Intermediary
	{
		#region Constructors
		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public Supervisor()
			: base()
		{
			// Replaces the Intermediary role set by the base constructor. The lender's Supervisor is the firm's
			// principal (it registers the firm's intermediaries and enables its administrators), the role the
			// menus test for as BrokerPrincipal.
			userRole = UserRole.BrokerPrincipal;
			// Always true for supervisors; CreateFrom does not read the matching permission, so it
			// stays true.
			PowerToEnableAdmins = true;
		}

        /// <summary>
        /// Creates a supervisor from the given user information.
        /// </summary>
        public new static Supervisor CreateFrom(string username, SupervisorInfo userInfo)
        {
            // Unlike Intermediary.CreateFrom, the admin-enabling permission is not read, keeping
            // the constructor's true.
            Supervisor supervisor = new Supervisor();
            supervisor.PostCode = userInfo.Postcode;
            supervisor.ReceiveAllChildrensEmails = userInfo.HasPermission(UserPermission.ReceiveSubordinateCaseEmails);

            return supervisor;
        }

		#endregion Constructors
	}
}
