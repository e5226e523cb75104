namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// The profiling set used to collect .net 2 readiness data. 
	/// </summary>
	public class DotNet2ReadinessProfilingSet : ProfilingSet
	{
		/// <summary> .net 2 profile identifier </summary>
		private const string PROFILE_NAME = "DotNet2Readiness"; 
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
				return "system_profile" ; 
			}
		}
		#endregion

		/// <summary>
		/// Constructor defines the data collectors that make up this type of profile. 
		/// </summary>
		public DotNet2ReadinessProfilingSet() : base ()
		{
			// The order matters: the OS collector must run before the .NET prerequisites
			// collector, because the latter reads the OS fields.
			AddCollector ( new HardwareDataCollector () ) ; 
			AddCollector ( new OperatingSystemDataCollector () ) ; 
			AddCollector ( new DotNet2PrerequisitesDataCollector () )  ; 
			AddCollector ( new ClientVersionCollector () ) ; 
		}
	}
}
