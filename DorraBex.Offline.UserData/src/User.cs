/*
 * Models a user as an abstract base holding shared personal fields, an FSA permission level and a
 * list of routes. CreateFrom picks the subclass factory from the runtime type of the UserInfo and
 * then fills the shared fields. For every type except BDMInfo, it also converts each Route into an
 * ImpiRoute and tracks the highest level. GetFsaFormPermissions turns the stored level into form
 * flags.
 */
namespace DorraBex.Offline.UserData
{
    using System;
    using DorraBex.Registration.Core;
	/// <summary>
	/// Abstract User class
	/// </summary>
	[Serializable()]
    [Obsolete("Use UserInfo instead by calling RegistrationManager.RegistrationService.GetUserInformation() instead of UserManager.CurrentUser")]
	public abstract class User
	{
		#region Fields
		
		protected UserRole userRole;
		protected string raldaroUserID;
		protected string title;
		protected string firstName;
		protected string surname;
		protected string email;
        /// <summary>
        /// Holds DateTime.MinValue until set, because a DateTime cannot be null.
        /// </summary>
        protected DateTime dateOfBirth = DateTime.MinValue;
		protected string postcode;

        protected FsaPermissionLevel mFsaPermissionLevel;    // FSA Permission Level 
        protected ImpiRoutes mImpiRoutes;                    // IMPI Routes
        protected bool receiveParentsEmails;                 // receive Parent's emails or not

		
		#endregion Fields

        #region CreateFrom

        public static User CreateFrom(string username, UserInfo userInfo)
        {
            // Returns null instead of throwing when either argument is missing.
            if (username == null || userInfo == null)
            {
                return null;
            }
            User user = null;
            // The first matching type test wins, so an info object that is both a SupervisorInfo
            // and an IntermediaryInfo is built as a Supervisor.
            if (userInfo is BDMInfo)
            {
                user = BDM.CreateFrom(username, userInfo as BDMInfo);
            }
            else if (userInfo is SupervisorInfo)
            {
                user = Supervisor.CreateFrom(username, userInfo as SupervisorInfo);
            }
            else if (userInfo is IntermediaryInfo)
            {
                user = Intermediary.CreateFrom(username, userInfo as IntermediaryInfo);
            }
            else if (userInfo is AdministratorInfo)
            {
                user = Administrator.CreateFrom(username, userInfo as AdministratorInfo);
            }

            // These shared fields are set after the subclass factory returns, so they are filled
            // the same way for every role.
            user.DateOfBirth = userInfo.DateOfBirth;
            user.Email = userInfo.EmailAddress;

            user.FirstName = userInfo.Forename;
            user.Surname = userInfo.Surname;
            // Title is converted with ToString, so the stored value is the text form of whatever
            // type the info uses.
            user.Title = userInfo.Title.ToString();
            // The username becomes the user ID; the subclass factories receive it but do not store
            // it.
            user.RALDAROUserID = username;

            if (!(userInfo is BDMInfo))
            {
                // Routes are appended in the order the info returns them. BDM users keep the empty
                // list made by the constructor.
                foreach (Route route in (userInfo as AdministratorInfo).Routes)
                {
                    user.ImpiRoutes.Add(ImpiRoute.CreateFrom(route));
                    // Keeps the highest level seen; e.g. routes at Level0 and Level1
                    // leave Level1, given that enum ordering ranks levels.
                    if (route.FsaPermissionLevel > user.MaximumFsaPermissionLevel)
                    {
                        user.MaximumFsaPermissionLevel = route.FsaPermissionLevel;
                    }
                }
            }

            return user;
        }

        #endregion CreateFrom

        #region Constructors
       /// <summary>
		/// Parameterless constructor.
		/// </summary>
		public User()
		{
			userRole = UserRole.Unknown;

            //! Reset the value
            mFsaPermissionLevel = FsaPermissionLevel.Unknown;
            mImpiRoutes = new ImpiRoutes();
		}
		#endregion Constructors
		
		#region Properties
        public UserRole usrRole
        {
			get { return userRole; }
			set { userRole = value; }
		}

		public string FullName
		{
			// string.Format writes null arguments as empty text. For example, a null title with
			// first name A and surname B gives " A B", with a leading space.
			get { return string.Format		("{0} {1} {2}", title, firstName, surname) ; }
		}
		
		public string RALDAROUserID
		{
			get { return raldaroUserID;	}
			set { raldaroUserID = value; }
		}
		
		public string Title
		{
			get { return title;	}
			set { title = value; }
		}
		
		public string FirstName
		{
			get { return firstName;	}
			set { firstName = value; }
		}
		
		public string Surname
			{
			get { return surname;	}
			set { surname = value; }
		}
		
		public string Email
		{
			get { return email;	}
			set { email = value; }
		}
		
        public DateTime DateOfBirth
        {
            get { return dateOfBirth; }
            set { dateOfBirth = value; }
        }

		public string PostCode
		{
			get { return postcode; }
			set { postcode = value; }
		}

        /// <summary>
        /// Parent's Email Functionality flag.
        /// </summary>
        public bool ReceiveParentsEmails
        { 
            get { return receiveParentsEmails; }
            set { receiveParentsEmails = value; }
        }

        /// <summary>
        /// FSA Permission Level for each user
        /// </summary>
        public FsaPermissionLevel MaximumFsaPermissionLevel
        {
            get { return mFsaPermissionLevel; }
            set
            {
                // An undefined value is ignored without an error and the previous level stays,
                // unlike the FsaFormPermissions constructor, which throws.
                if (Enum.IsDefined(typeof(FsaPermissionLevel), value))
                {
                    mFsaPermissionLevel = value;
                }
            }
        }

        /// <summary>
        /// Get FSA Form Permissions based on FSA permission level
        /// </summary>
        /// <returns>FsaFormPermissions</returns>
        public FsaFormPermissions GetFsaFormPermissions()
        {
            // Builds a new object on each call, so later changes to MaximumFsaPermissionLevel do
            // not affect results already returned. With the default Unknown level, every form flag
            // is false.
            FsaFormPermissions fsaFormPermissions = new FsaFormPermissions(mFsaPermissionLevel);

            return fsaFormPermissions;
        }

        /// <summary>
        /// IMPI Routes to which the user has access
        /// </summary>
        public ImpiRoutes ImpiRoutes
        {
            get { return mImpiRoutes; }
            set { mImpiRoutes = value; }
        }

		#endregion Properties
	}
	
	/// <summary>
	/// Required User roles
	/// </summary>
	public enum UserRole
	{
		/// <summary>
		/// The User constructor assigns this before a subclass constructor sets its own role.
		/// </summary>
		Unknown,
		BDM,
		Supervisor,
		Intermediary,
		Administrator,
		// Roles of other versions of the program that callers still test for.
		UnderBranch,
		CTCAUser,
		ManagingDirector,
		BrokerPrincipal,
		BrokerGroupAdministrator,
		PartnerAdministrator
	}
}
