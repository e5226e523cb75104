using System ; 
using System.Collections ; 

namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// Abstract class that indicates the vitals about the computer that will be collected in a <see cref="Profile"/>. 
	/// This class collects a lot of information and hence, it=s costly to build. If a single profile is 
	/// necessary, it can be reused, but be mindful of the instance state of the class when reusing one 
	/// instance in various places at once.
	/// </summary>
	public abstract class ProfilingSet
	{
		/// <summary>
		/// Adds an information collector to the list of collectors that constitute the 
		/// profile 
		/// </summary>
		/// <param name="collector">The data collector to add</param>
		protected void AddCollector ( IDataCollector collector ) 
		{
			// Duplicates are detected by reference equality unless the collector overrides Equals.
			// The list order is the order in which collectors run.
			if ( !m_collectors.Contains ( collector ) )
			{
				m_collectors.Add ( collector ) ; 
			}
		}

		private ArrayList m_collectors = new ArrayList () ; 
		private ArrayList m_collectionExceptions = new ArrayList () ; 
		/// <summary>
		/// Collects data about the vitals of the computer to obtian a profile. 
		/// </summary>
		/// <param name="systemID">The systemID</param>
		/// <returns>The profile that holds the system information</returns>
		public Profile CollectProfile ( string systemID )
		{
			if ( systemID == null ) 
			{
				throw new ArgumentNullException ("systemID") ; 
			}

			// Exceptions are reset on every call, so HasExceptions and GetExceptions only describe
			// the latest collection. Shared instances therefore overwrite each other's results.
			m_collectionExceptions.Clear () ; 
			Profile p = new Profile ( this.ProfileName, systemID, this.ProfileType ) ; 
			foreach ( IDataCollector collector in m_collectors )
			{
				try 
				{
					// A failing collector is recorded and skipped, and the profile is still
					// returned. Fields that collector would have set are simply absent, or partly
					// set.
					collector.CollectProfileData ( p ) ; 
				}
				catch ( Exception ex ) 
				{
					m_collectionExceptions.Add ( ex ) ; 
				}
			}

			return p ; 
		}

		/// <summary>
		/// True if the process of collecting profile information raised exceptions. 
		/// </summary>
		public bool HasExceptions
		{
			get 
			{
				return ( m_collectionExceptions.Count > 0 ) ; 
			}
		}

		/// <summary>
		/// Returns an array of exceptions that were raised when constructing the underlying 
		/// <see cref="Profile"/>; 
		/// </summary>
		/// <returns>The current set of exceptions</returns>
		public Exception[] GetExceptions () 
		{
			return (Exception[]) m_collectionExceptions.ToArray ( typeof (Exception)); 
		}

		/// <summary> Base constructor </summary>
		protected ProfilingSet () 
		{
		}

		/// <summary>
		/// Returns the <see cref="Profile"/> name. 
		/// </summary>
		protected abstract string ProfileName { get; }

		/// <summary>
		/// Returns the <see cref="Profile"/> type. 
		/// </summary>
		protected abstract string ProfileType { get; }
	}
}
