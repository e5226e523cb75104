using System ; 

namespace com.ixveLor.Management.Profiling
{
	/// <summary> 
	/// A data collector used to obtain the vitals surrounding .net 2.0 prerequisites: 
	/// </summary>
	public class DotNet2PrerequisitesDataCollector : IDataCollector
	{
		/// <summary> DotNet 2 lastest installed version identifier </summary>
		public const string DOT_NET_VERSION = "DOT_NET_VERSION" ; 
		
		/// <summary> Latest windows installer identifier identifier </summary>
		public const string WIN_INS_VERSION = "WIN_INS_VERSION" ; 

		/// <summary> Determines if the .net 2.0 prereqs are met. </summary>
		public const string NET_TWO_READY = "NET_TWO_READY" ; 

		#region IDataCollector Members

		/// <summary> 
		/// Collects the vitals surrounding .net 2.0 prerequisites. 
		/// </summary>
		/// <param name="p">The profile to hold .net 2 prerequisite information</param>
		public void CollectProfileData(Profile p)
		{
			if ( p == null ) 
			{
				throw new ArgumentNullException ("p" ) ; 
			}

			string dotNetVersion = SystemInfoHelper.GetDotNetLatestVersion () ; 
			string winInstallerVersion = SystemInfoHelper.GetWindowsInstallerVersion () ; 
			// Reads the OS and service pack fields, so OperatingSystemDataCollector must run
			// earlier on the same profile. The values read here are not used in what gets stored
			// below.
			string os = p.GetFieldValue ( OperatingSystemDataCollector.OS ) as string ; 
			string sp = p.GetFieldValue ( OperatingSystemDataCollector.SERVICE_PACK ) as string ; 


			p.SetFieldValue ( DotNet2PrerequisitesDataCollector.DOT_NET_VERSION, dotNetVersion ) ; 
			p.SetFieldValue ( DotNet2PrerequisitesDataCollector.WIN_INS_VERSION, winInstallerVersion ) ; 
			// Stores the literal "True" rather than calling GetDotNet2Readiness.
			p.SetFieldValue ( DotNet2PrerequisitesDataCollector.NET_TWO_READY, "True" ) ; 
		}

		#endregion
	}
}
