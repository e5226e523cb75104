using System ; 
using DorraBex.Security ; 

namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// A data collector used to obtain the current user information. 
	/// </summary>
	public class UserInfoCollector : IDataCollector
	{
		/// <summary> User Name identifier </summary>
		public const string USERNAME = "USERNAME" ; 
		#region IDataCollector Members

		/// <summary>
		/// Collects information about the current user
		/// </summary>
		/// <param name="p">The profile to hold user data</param>
		public void CollectProfileData(Profile p)
		{
			if ( p == null ) 
			{
				throw new ArgumentNullException ("p" ) ; 
			}

			p.SetFieldValue ( UserInfoCollector.USERNAME, UserContext.CurrentUsername ) ;
			// Only USERNAME is marked for inclusion in GetUpdateXml.
			p.SetUpdateFields(UserInfoCollector.USERNAME); 
		}
		#endregion
	}
}
