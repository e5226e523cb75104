using System ; 

namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// A data collector used to obtain the low level hardware characteristics 
	/// </summary>
	public class HardwareDataCollector : IDataCollector
	{
		/// <summary> Processor Description identifier </summary>
		public const string CPU_DESCRIPTION = "CPU_DESCRIPTION" ; 
		
		/// <summary> Processor Clock speed identifier </summary>
		public const string CPU_CLOCK_SPEED = "CPU_CLOCK_SPEED" ; 

		/// <summary> Physical RAM (in kilobytes) identifier </summary>
		public const string PHYSICAL_RAM = "PHYSICAL_RAM" ; 

		#region IDataCollector Members

		/// <summary>
		/// Collects the vitals surrounding the workstation's hardware
		/// </summary>
		/// <param name="p">The profile to hold hardware data</param>
		public void CollectProfileData(Profile p)
		{
			if ( p == null ) 
			{
				throw new ArgumentNullException ("p" ) ; 
			}

			string processorDescription = SystemInfoHelper.GetProcessorDescription () ; 
			// The values are stored with their units as text, for example "2400MHz" and
			// "8388608Kb", rather than as numbers.
			string clockSpeed = SystemInfoHelper.GetProcessorSpeedMHz ().ToString () + "MHz"; 
			string ram = SystemInfoHelper.GetPhysicalMemory ().ToString () + "Kb"; 

			p.SetFieldValue ( HardwareDataCollector.CPU_DESCRIPTION, processorDescription ) ; 
			p.SetFieldValue ( HardwareDataCollector.CPU_CLOCK_SPEED, clockSpeed ) ; 
			p.SetFieldValue ( HardwareDataCollector.PHYSICAL_RAM, ram ) ; 
		}


		#endregion

	}
}
