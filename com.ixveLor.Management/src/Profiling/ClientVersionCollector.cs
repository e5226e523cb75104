using System ; 
using System.Reflection ; 

namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// A data collector used to obtain the client version
	/// </summary>
	public class ClientVersionCollector : IDataCollector
	{
		/// <summary> Client Version identifier </summary>
		public const string CLIENT_VERSION = "CLIENT_VERSION" ; 
		
		#region IDataCollector Members

		/// <summary>
		/// Collects information about the client version
		/// </summary>
		/// <param name="p">The profile to hold client version data</param>
		public void CollectProfileData(Profile p)
		{
			if ( p == null ) 
			{
				throw new ArgumentNullException ("p" ) ; 
			}

			// GetEntryAssembly returns null when the code is called from unmanaged code, and this
			// line then throws.
			Version ver = Assembly.GetEntryAssembly().GetName().Version; 

			p.SetFieldValue ( ClientVersionCollector.CLIENT_VERSION, ver.ToString() ) ; 
		}
		#endregion
	}
}
