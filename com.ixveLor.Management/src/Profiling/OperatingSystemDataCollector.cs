using System;

namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// A data collector used to obtain the vitals surrounding a workstation's operating system of interest: 
	/// 1- Operating System name(s)
	/// 2- Service Pack status
	/// 3- IE Version
	/// </summary>
	public class OperatingSystemDataCollector : IDataCollector
	{
		/// <summary> Operating System name identifier </summary>
		public const string OS = "OS" ; 
		
		/// <summary> Service Pack identifier </summary>
		public const string SERVICE_PACK = "SERVICE_PACK" ; 

		/// <summary> IE Version identifier </summary>
		public const string IE_VERSION = "IE_VERSION" ; 

		#region IDataCollector Members

		/// <summary>
		/// Collects the vitals surrounding a workstation's operating system
		/// </summary>
		/// <param name="p">The profile to hold operating system data</param>
		public void CollectProfileData(Profile p)
		{
			if ( p == null ) 
			{
				throw new ArgumentNullException ("p" ) ; 
			}

			// The product type may be "", which leaves a trailing space, for example "Windows 7 ".
			string os = SystemInfoHelper.GetOSName() + " " + SystemInfoHelper.GetOSProductType () ; 
			string sp = SystemInfoHelper.OSServicePack ; 
			string ie = SystemInfoHelper.GetIEVersion () ; 

			p.SetFieldValue ( OperatingSystemDataCollector.OS, os ) ; 
			p.SetFieldValue ( OperatingSystemDataCollector.SERVICE_PACK, sp ) ; 
			p.SetFieldValue ( OperatingSystemDataCollector.IE_VERSION, ie ) ; 
		}
		#endregion
	}
}
