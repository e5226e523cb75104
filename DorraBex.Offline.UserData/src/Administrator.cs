/*
 * Represents an administrator user whose five feature flags are filled from permission checks on
 * an AdministratorInfo. CreateFrom builds the object and sets only these flags and
 * ReceiveParentsEmails. User.CreateFrom calls it and then fills the shared name, email, birth
 * date, user ID and route data, so calling it alone leaves those fields at their defaults.
 */
namespace DorraBex.Offline.UserData
{
    using DorraBex.Registration.Core;
	/// <summary>
	/// Administrator class
	/// </summary>
	[System.Serializable()]
	public class Administrator
		: User
	{
        #region Fields
        
		/// <summary>
		/// Each flag starts false and becomes true only when CreateFrom finds the matching
		/// permission, or when a caller sets it.
		/// </summary>
		private bool allowAIPFunctionality;
        private bool allowKFIFunctionality;
        private bool allowFAFFunctionality;
        private bool allowCaseTracking;
        private bool allowBuyToLet;
        
        #endregion Fields
        
        #region Constructors
		
		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public Administrator()
			: base()
		{
			// Runs after the User constructor, which sets the role to Unknown, so this assignment
			// replaces it.
			userRole = UserRole.Administrator;
		}
        
        /// <summary>
        /// Creates an administrator from the given user information.
        /// </summary>
        public static Administrator CreateFrom(string username, AdministratorInfo userInfo)
        {
            // Each following line maps one UserPermission to one flag, and a permission the info
            // lacks leaves its flag false. For example, an info holding only SubmitBuyToLet yields
            // AllowBuyToLet true and the other four flags false.
            Administrator admin = new Administrator();
            admin.AllowAIPFunctionality = userInfo.HasPermission(UserPermission.SubmitDecisionInPrinciple);
            admin.AllowBuyToLet = userInfo.HasPermission(UserPermission.SubmitBuyToLet);
            admin.AllowCaseTracking = userInfo.HasPermission(UserPermission.PerformCasetrack);
            admin.AllowFAFFunctionality = userInfo.HasPermission(UserPermission.SubmitFullApplicationForm);
            admin.AllowKFIFunctionality = userInfo.HasPermission(UserPermission.SubmitKeyFeaturesIllustration);
            // ReceiveParentsEmails is declared on User, so this permission is kept on the base
            // part of the object.
            admin.ReceiveParentsEmails = userInfo.HasPermission(UserPermission.ReceiveParentCaseEmails);
            return admin;
        }
        #endregion Constructors

		#region Properties
        /// <summary>
        /// Allowed In Principle Functionality.
        /// </summary>
        public bool AllowAIPFunctionality
        {
            get { return allowAIPFunctionality; }
            set { allowAIPFunctionality = value; }
        }
        
        /// <summary>
        /// Key Facts Illustration Functionality.
        /// </summary>
        public bool AllowKFIFunctionality
        {
            get { return allowKFIFunctionality; }
            set { allowKFIFunctionality = value; }
        }
        
        /// <summary>
        /// Fully Advised Functionality.
        /// </summary>
        public bool AllowFAFFunctionality
        {
            get { return allowFAFFunctionality; }
            set { allowFAFFunctionality = value; }
        }
        
        /// <summary>
        /// Case Tracking Functionality.
        /// </summary>
        public bool AllowCaseTracking
        {
            get { return allowCaseTracking; }
            set { allowCaseTracking = value; }
        }
         
        /// <summary>
        /// Buy to Let Functionality.
        /// </summary>
        public bool AllowBuyToLet
        {
            get { return allowBuyToLet; }
            set { allowBuyToLet = value; }
        }
		#endregion Properties
	}
}
