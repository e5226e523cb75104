namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// The profiling set used to collect user info. 
	/// </summary>
	public class UserProfilingSet : ProfilingSet
	{
		/// <summary> user profile identifier </summary>
		private const string PROFILE_NAME = "User"; 
		#region ProfilingSet Members

		protected override string ProfileName
		{
			get 
			{
				return PROFILE_NAME ; 
			}
		}

		protected override string  ProfileType
		{
			get 
			{
				return "user_profile" ; 
			}
		}
		#endregion

		/// <summary>
		/// Constructor defines the data collectors that make up this type of profile. 
		/// </summary>
		public UserProfilingSet() : base ()
		{
			// This set has a single collector, so GetUpdateXml output holds only the username
			// field.
			AddCollector ( new UserInfoCollector () ) ; 
		}
	}
}
