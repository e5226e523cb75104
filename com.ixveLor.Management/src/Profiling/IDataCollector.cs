namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// Defines a type that in conjunction with a <see cref="Profile"/> and <see cref="ProfilingSet"/> 
	/// retrieves specific data from the workstation. 
	/// </summary>
	public interface IDataCollector
	{
		/// <summary>
		/// Collects information about the workstation being profiled.
		/// </summary>
		/// <param name="p">The profile that contains the workstation information</param>
		void CollectProfileData ( Profile p ) ; 
	}
}
