using System;
using System.Runtime.InteropServices;
using System.Diagnostics; 
using Microsoft.Win32;
using System.Management; 
using System.IO ; 
using DorraBex.Utilities.Logging;

namespace com.ixveLor.Management
{
	/// <summary>
	/// A helper class to extract information from the current workstation and OS. 
	/// </summary>
	public class SystemInfoHelper
	{
		public SystemInfoHelper ()
		{
		}

		#region Private members
		/// <summary>
		/// Registry paths under HKLM. The processor key names the first CPU only, so on a
		/// multi-processor machine the description and speed come from processor 0.
		/// </summary>
		private static readonly string s_windowsInstallerRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer" ; 
		private static readonly string s_dotNetFramworkRegKey = @"SOFTWARE\Microsoft\.NETFramework" ; 
		private static readonly string s_ProcessorRegKey = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0" ; 
		private static readonly string s_ProcessorNameValueName = "ProcessorNameString" ; 
		/// <summary>
		/// The "~MHz" value is read and cast straight to int, so it must be stored as a DWORD; any
		/// other registry type makes the cast throw.
		/// </summary>
		private static readonly string s_ProcessorMHzValueName = "~MHz" ; 

		#endregion
		
		#region OSVERSIONINFOEX Structure Declaraion and OSVERSIONINFOEX Type
		//
		// Windows XP source code contains OSVERSIONINFOEX structure
		// For detail information, please refer to:: 
		// windows_source/xpsp1_beta/nt/sdk/inc/winnt.h  @1.96

		const int VER_NT_WORKSTATION =		0x0000001;
		const int VER_NT_DOMAIN_CONTROLLER =0x0000002;
		const int VER_NT_SERVER	=			0x0000003;
		const int VER_SUITE_SMALLBUSINESS =	0x0000001;
		const int VER_SUITE_ENTERPRISE =	0x0000002;
		const int VER_SUITE_TERMINAL =		0x0000010;
		const int VER_SUITE_DATACENTER =	0x0000080;
		const int VER_SUITE_SINGLEUSERTS =	0x0000100;
		const int VER_SUITE_PERSONAL =		0x0000200;
		const int VER_SUITE_BLADE =			0X0000400;
		
		/// <summary>
		/// Sequential layout with fields in native order is required because GetVersionEx fills
		/// this struct by reference; reordering or resizing a field shifts every later field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		struct OSVERSIONINFOEX 
		{
			public int dwOSVersionInfoSize;
			public int dwMajorVersion;
			public int dwMinorVersion;
			public int dwBuildNumber;
			public int dwPlatformId;
			/// <summary>
			/// Marshalled as a fixed inline buffer of 128 characters, matching the native
			/// szCSDVersion array, so Marshal.SizeOf includes it in dwOSVersionInfoSize.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
			public string szCSDVersion;
			public short wServicePackMajor;
			public short wServicePackMinor;
			public short wSuiteMask;
			public byte wProductType;
			public byte wReserved;
		}
		
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);
		
		#endregion

		/// <summary>
		/// Opens the CPU 0 registry key read-only and returns it open; the caller owns the returned
		/// key and must close it. Throws InvalidOperationException when the key cannot be opened.
		/// </summary>
		private static RegistryKey GetProcessorInfoRegistryKey()
		{
			RegistryKey rootKey = null ; 
			RegistryKey processorKey = null ; 

			try 
			{
				rootKey = Registry.LocalMachine ; 
				processorKey = rootKey.OpenSubKey( s_ProcessorRegKey, false ) ; 
				// If the key has subkeys, the first one is opened instead of the key itself. A
				// missing base key gives a null here, so this line throws NullReferenceException
				// before the null check below is reached.
				if ( processorKey.SubKeyCount != 0 ) 
				{
					processorKey = processorKey.OpenSubKey(processorKey.GetSubKeyNames ()[0] );
				}

				if ( processorKey == null )
				{
					throw new InvalidOperationException ( string.Format ("Failed to open Processor registry key from HKLM\\{0}", s_ProcessorRegKey ) ) ; 
				}

				return processorKey ; 

			}
			finally
			{
				// Closes only the HKLM root handle; the processor key is returned to the caller
				// still open.
				if ( rootKey != null ) 
				{
					rootKey.Close () ; 
				}
			}

		}
		
		/// <summary>
		/// Retreives the processor information from the registry
		/// </summary>
		/// <returns></returns>
		public static string GetProcessorDescription()
		{

			RegistryKey processorKey = GetProcessorInfoRegistryKey () ; ; 

			try 
			{
				object processorValue = processorKey.GetValue( s_ProcessorNameValueName ) ; 
				if ( processorValue == null )
				{
					throw new InvalidOperationException ( "Cannot find registry value for Processor name string" ) ; 
				}

				// Trim removes the padding that the processor name string can carry; a non-string
				// value would make the "as" cast null and throw here.
				return ( processorValue as string ).Trim () ; 
			}
			finally
			{
				if ( processorKey != null ) 
				{
					processorKey.Close () ; 
				}
			}

		}


		
		/// <summary>
		/// Retreives the processor clock speed in MHz
		/// </summary>
		/// <returns></returns>
		public static int GetProcessorSpeedMHz()
		{
			RegistryKey processorKey = GetProcessorInfoRegistryKey () ; ; 

			try 
			{
				object processorSpeed = processorKey.GetValue( s_ProcessorMHzValueName ) ; 
				if ( processorSpeed == null )
				{
					throw new InvalidOperationException ( "Cannot find registry value for Processor MHz" ) ; 
				}
				return (int) processorSpeed ; 

			}
			finally
			{
				if ( processorKey != null ) 
				{
					processorKey.Close () ; 
				}
			}
		}

		/// <summary>
		/// Retreives the currently installed internet explorer version
		/// </summary>
		/// <returns></returns>
		public static string GetIEVersion()
		{
			// Tries three sources in order: "Version", then "Version Vector\IE", then "IVer".
			// Returns null if none of them is present.
			RegistryKey key = Registry.LocalMachine.OpenSubKey( @"Software\Microsoft\Internet Explorer" ) ;
			try 
			{
				string version = key.GetValue ( "Version" ) as string ; 
				if ( version == null )
				{
					// Reassigning key drops the reference to the previous key without closing it.
					// Only the last key opened is closed in finally.
					key = key.OpenSubKey ( "Version Vector" ) ; 
					if ( key != null )
					{
						version = key.GetValue ( "IE" ) as string ; 
					}
					if ( version == null )
					{
						// Reopens the base key because key may now point at the "Version Vector"
						// subkey, or be null.
						key = Registry.LocalMachine.OpenSubKey( @"Software\Microsoft\Internet Explorer" ) ;
						version = key.GetValue ( "IVer" ) as string ; 
					}
				}

				return version ; 
			}
			finally
			{
				if ( key != null )
				{
					key.Close () ; 
				}
			}
		}

		/// <summary>
		/// Retreives the physical memory installed on the system
		/// </summary>
		/// <returns>The physical ram size in kilobytes</returns>
		public static int GetPhysicalMemory()
		{
			int result = 0 ; ; 
			int memorySize ; 
			// Keeps the largest TotalVisibleMemorySize among the returned instances and returns 0
			// when there are none. The value is in kilobytes, so 8388608 means 8 GB.
			ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
			ManagementObjectCollection queryCollection = query.Get();
			foreach ( ManagementObject mo in queryCollection)
			{
				memorySize = Convert.ToInt32(mo ["TotalVisibleMemorySize"]);
				if ( memorySize > result )
				{
					result = memorySize ; 
				}
			}
			return result ; 
		}
		
		/// <summary>
		/// Retreives the operating systems product type
		///
		/// Possible OS Product type will be :: 
		///  ------------------------------------------------------
		///  ||   platformId        |  OS Name                   ||
		///  ------------------------------------------------------
		///  ||   WIn_95            |  Windows 95                ||
		///  ||   WIn_95            |  Windows 98                ||
		///  ||   WIn_95            |  Windows 98 Second Edition ||
		///  ||   WIn_95            |  Windows Me                ||
		///  ||   WIn_NT            |  Windows NT 3.51           ||
		///  ||   WIn_NT            |    + VER_NT_WORKSTATION    ||
		///  ||   WIn_NT            |    + VER_NT_SERVER         ||
		///  ||   WIn_NT            |  Windows NT 4.0            ||
		///  ||   WIn_NT            |    + VER_NT_WORKSTATION    ||
		///  ||   WIn_NT            |    + VER_NT_SERVER         ||
		///  ||   WIn_NT            |  Windows 2000              ||
		///  ||   WIn_NT            |    + VER_NT_WORKSTATION    ||
		///  ||   WIn_NT            |    + VER_SUITE_STANDARD    ||
		///  ||   WIn_NT            |    + VER_SUITE_ENTERPRISE  ||
		///  ||   WIn_NT            |    + VER_SUITE_DATACENTER  ||
		///  ||   WIn_NT            |  Windows 2000 Server       ||
		///  ||   WIn_NT            |    + VER_SUITE_STANDARD    ||
		///  ||   WIn_NT            |    + VER_SUITE_ENTERPRISE  ||
		///  ||   WIn_NT            |    + VER_SUITE_DATACENTER  ||
		///  ||   WIn_NT            |  Windows Xp                ||
		///  ||   WIn_NT            |    + VER_NT_WORKSTATION    ||
		///  ||   WIn_NT            |    + VER_SUITE_PERSONAL    ||
		///  ||   WIn_NT            |    + VER_SUITE_PROFESSIONAL||
		///  ||   WIn_NT            |  Windows XP Server         ||
		///  ||   WIn_NT            |    + VER_SUITE_STANDARD    ||
		///  ||   WIn_NT            |    + VER_SUITE_ENTERPRISE  ||
		///  ||   WIn_NT            |    + VER_SUITE_DATACENTER  ||
		///  ||   WIn_NT            |    + VER_SUITE_BLADE       ||
		///  ------------------------------------------------------
		/// 
		///  For detail information about OSVERSIONINFOEX, please refer to:: 
		///  windows_source/xpsp1_beta/nt/sdk/inc/winnt.h  @1.96
		/// </summary>
		/// <returns>The Operating System Name</returns>
		/// 

		public static string GetOSProductType()
		{
			// Maps GetVersionEx product type and suite mask to an edition label for NT major
			// versions 4, 5 and 6. Returns "" on failure or when no combination matches.
			OSVERSIONINFOEX m_osVersionInfo = new OSVERSIONINFOEX() ; 
			// Initialize the OSVERSIONINFOEX structure.
			OperatingSystem osInfo = System.Environment.OSVersion ; 
			
			Logging.Log.InfoFormat ( "osInfo: {0}", osInfo.ToString ()); 
			Logging.Log.InfoFormat ( "osInfo.Version.Major: {0}", osInfo.Version.Major ); 

			// GetVersionEx uses this size to decide which structure layout it is filling, so it
			// must be set before the call.
			m_osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));

			Logging.Log.InfoFormat ( "dwOSVersionInfoSize: {0}", m_osVersionInfo.dwOSVersionInfoSize); 

			// Get the OS version
			if ( !GetVersionEx(ref m_osVersionInfo) )
			{
				Logging.Log.Info ( "GetVersionEx returned false"); 
				return "" ; 
			}

			Logging.Log.InfoFormat ( "osVersionInfo.wProductType: {0}", m_osVersionInfo.wProductType ); 
			// The major and minor numbers come from Environment.OSVersion, while the product type
			// and suite come from GetVersionEx.
			if (osInfo.Version.Major == 4)
			{
				if ( m_osVersionInfo.wProductType == VER_NT_WORKSTATION ) 
				{
					return "Workstation" ; 
				}
				else if ( m_osVersionInfo.wProductType == VER_NT_SERVER )
				{
					return "Server" ; 
				}
			}
			else if (osInfo.Version.Major == 5)
			{
				if (m_osVersionInfo.wProductType == VER_NT_WORKSTATION) 
				{
					// Suite tests use AND followed by an equality compare, so each one is true
					// only when that single flag bit is set.
					if ( ( m_osVersionInfo.wSuiteMask & VER_SUITE_PERSONAL) == VER_SUITE_PERSONAL )
					{
						return "Home Edition" ;
					}
					else
					{
						return "Professional" ; 
					}
				}
				else if (m_osVersionInfo.wProductType  == VER_NT_SERVER)
				{
					// Version 5.0 is Windows 2000 Server; any other 5.x server version falls
					// through to the 2003 editions.
					if ( osInfo.Version.Minor == 0)	// Windows 2000 Server
					{
						if ( ( m_osVersionInfo.wSuiteMask & VER_SUITE_DATACENTER) == VER_SUITE_DATACENTER )
						{
							return "Datacenter Server" ; 
						}
						else if (( m_osVersionInfo.wSuiteMask & VER_SUITE_ENTERPRISE) == VER_SUITE_ENTERPRISE )
						{
							return "Advanced Server"; 
						}
						else 
						{
							return "Server" ; 
						}
					}
					else // Windows Server 2003
					{ 
						if ( ( m_osVersionInfo.wSuiteMask & VER_SUITE_DATACENTER) == VER_SUITE_DATACENTER )
						{
							return "Datacenter Edition" ; 
						}
						else if (( m_osVersionInfo.wSuiteMask & VER_SUITE_ENTERPRISE) == VER_SUITE_ENTERPRISE )
						{
							return "Enterprise Edition"; 
						}
						else if (( m_osVersionInfo.wSuiteMask & VER_SUITE_BLADE) == VER_SUITE_BLADE )
						{
							return "Web Edition"; 
						}
						else 
						{
							return "Standard Edition" ; 
						}
					}
				}				
			}
			else if (osInfo.Version.Major == 6)
			{
				if (m_osVersionInfo.wProductType == VER_NT_WORKSTATION) 
				{
					if ( ( m_osVersionInfo.wSuiteMask & VER_SUITE_PERSONAL) == VER_SUITE_PERSONAL )
					{
						return "Home Basic/Premium";
					}
					else
					{
						return "Professional/Ultimate" ; 
					}
				}
				else if (osInfo.Version.Minor == 0)
				{
					return "Server 2008";
				}
				else if (osInfo.Version.Minor == 1)
				{
					return "Server 2008 R2";
				}
			}

			return "" ; 

		}

		/// <summary>
		/// Retreives the service pack for the current operating system, if any.
		/// </summary>
		/// <returns>The service pack or "None"</returns>
		public static string GetOSServicePack()
		{
			OSVERSIONINFOEX m_osVersionInfo = new OSVERSIONINFOEX() ; 

			// Initialize the OSVERSIONINFOEX structure.
			m_osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));

			// Get the OS version
			if ( !GetVersionEx(ref m_osVersionInfo) )
			{
				return "None" ;   
			}

			// Returns the CSD string as reported, which can be empty when no service pack is
			// installed; "None" is returned only when the call fails.
			return m_osVersionInfo.szCSDVersion ; 
		}
		/// <summary>
		/// Retreives the full OS family and name. 
		/// </summary>
		/// <returns>The OS Family and Name</returns>
		public static string GetOSName () 
		{
			// Returns "UNKNOWN" for any platform or version combination that is not listed below.
			OperatingSystem osInfo = System.Environment.OSVersion ; 
			string result = "UNKNOWN" ; 
			switch (osInfo.Platform)
			{
				case PlatformID.Win32Windows:
					switch ( osInfo.Version.Minor )
					{
						case 0:  
						{
							result = "Windows 95" ;
							break ; 
						}   
						case 10:
						{
							// Revision is an int, so its ToString gives only digits and never
							// equals "2222A". This branch therefore always yields "Windows 98".
							if (osInfo.Version.Revision.ToString()=="2222A") 
								result =  "Windows 98 Second Edition";
							else  
								result = "Windows 98" ; 
							break; 
						}
						case 90:
						{
							result =  "Windows Me" ; 
							break; 
						}   
					}
					break ; 

				case PlatformID.Win32NT:
					switch (osInfo.Version.Major)
					{
						case 3:
							result =  "Windows NT 3.51"; 
							break ; 
						case 4:
							result =  "Windows NT 4.0"; 
							break ; 
						case 5:
							if ( osInfo.Version.Minor == 0 )
							{
								result =  "Windows 2000"; 
							}
							else if ( osInfo.Version.Minor == 1 )
							{
								result = "Windows XP" ; 
							}
							else if ( osInfo.Version.Minor == 2 )
							{
								result = "Windows Server 2003" ; 
							}
							break ; 
						case 6:
							if ( osInfo.Version.Minor == 0) 
							{
								result = "Windows Vista" ; 
							}
							else if ( osInfo.Version.Minor == 1) 
							{
								result = "Windows 7" ; 
							}
							break ; 
					}
					break ; 
			}
			return result ; 
		}

		/// <summary>
		/// Gets the latest installed .net framework version
		/// </summary>
		/// <returns>The latest .net framework </returns>
		public static string GetDotNetLatestVersion()
		{
			// Scans the InstallRoot folder for version directories and keeps the highest name,
			// with the leading "v" stripped. Returns "None" if the key is missing or no directory
			// qualifies.
			RegistryKey key ; 
			key = Registry.LocalMachine.OpenSubKey ( s_dotNetFramworkRegKey ) ; 
			string latest = "None" ; 
			if (key != null )
			{
				string install = key.GetValue ( "InstallRoot" ) as string ; 
				// A missing InstallRoot value passes null here, and the DirectoryInfo constructor
				// throws ArgumentNullException for a null path.
				DirectoryInfo dir = new DirectoryInfo ( install ) ; 
				if ( dir.Exists ) 
				{
					DirectoryInfo[] versiondirs = dir.GetDirectories () ; 

					foreach ( DirectoryInfo versiondir in versiondirs ) 
					{
						if ( versiondir.Exists ) 
						{
							// Replace removes every "v" in the name, not just the first one, so
							// "v2.0.50727" becomes "2.0.50727".
							string vstring = versiondir.Name.Replace ( "v", String.Empty ) ; 
							// XP has mscorlib in the v1.1.4322 path. 
							if ( versiondir.GetFiles ( @"mscorlib.dll").Length == 1 ) 
							{
								// The comparison is ordinal-by-culture string ordering, not
								// numeric, so "10.0" sorts below "2.0".
								if ( String.Compare ( vstring, latest) > 0 || latest == "None" )
								{
									latest = vstring ; 
								}
							}
							else 
							{
								// Vista has mscorlib ( and .net 2) in the WPF director 
								DirectoryInfo[] children = versiondir.GetDirectories () ; 
								foreach ( DirectoryInfo child in children )
								{
									// A directory without mscorlib.dll still counts when it has a
									// "WPF" child directory.
									if ( child.Exists && child.Name == "WPF" )
									{
										if ( String.Compare ( vstring, latest) > 0 || latest == "None" )
										{
											latest = vstring ; 
										}
									}
								}
							}
						}
					}
				}
			}
			return latest ; 
		}

		/// <summary>
		/// Gets the windows installer version
		/// </summary>
		/// <returns>The windows installer msiexec.exe version, or "None" if not found</returns>
		public static string GetWindowsInstallerVersion()
		{
			// Returns the ProductVersion of msiexec.exe in InstallerLocation, or "None" if the
			// key, the folder or the file is absent.
			RegistryKey key ; 
			key = Registry.LocalMachine.OpenSubKey ( s_windowsInstallerRegKey ) ; 
			string installerVersion = "None" ; 
			if (key != null )
			{
				string install = key.GetValue ( "InstallerLocation" ) as string ; 
				// The DirectoryInfo constructor throws ArgumentNullException when the
				// InstallerLocation value is missing.
				DirectoryInfo dir = new DirectoryInfo ( install ) ; 
				if ( dir.Exists ) 
				{
					FileInfo[] dlls = dir.GetFiles ( "msiexec.exe" ) ; 
					if ( dlls.Length== 1 ) 
					{
						FileVersionInfo verinfo = FileVersionInfo.GetVersionInfo(dlls[0].FullName); 
						installerVersion = verinfo.ProductVersion ; 
					}
				}
			}
			return installerVersion ; 
		}

		/// <summary>
		/// Determines if the .net 2.0 prerequisites are met. This method does not check for specific service 
		/// pack levels. 
		/// </summary>
		/// <param name="dotNetVersion">The latest .net Framework version or "None"</param>
		/// <param name="winInstallerVersion">The latest windows installer version or "None"</param>
		/// <param name="os">The os name</param>
		/// <param name="sp">The service pack or "None"</param>
		/// <returns>True if .net 2.0 prerequisites are met</returns>
		public static bool GetDotNet2Readiness ( string dotNetVersion, string winInstallerVersion, string os, string sp ) 
		{
			bool dotNetReady = false; 
			if ( dotNetVersion == "2.0.50727")
			{
				dotNetReady = true; 
			}
			else if ( os.StartsWith(@"Windows NT")) 
			{
				// windows nt not supported. 
				dotNetReady = false ; 
			}
			else if ( winInstallerVersion.Length > 0 ) 
			{
				if ( Char.IsNumber ( winInstallerVersion, 0) ) 
				{
					// Only the first digit of the installer version is used, so "3.1.4000" gives 3
					// and "10.0" gives 1.
					int firstNum = Int32.Parse(winInstallerVersion[0].ToString ()) ; 

					if ( os.StartsWith(@"Windows 9") || os.StartsWith(@"Windows Me"))
					{
						if ( firstNum >= 2)
						{
							dotNetReady = true ; 
						}
					}
					// An installer version of 3 or higher passes on every OS, including 9x; the
					// 9x-only rule accepts version 2.
					if ( firstNum >= 3) 
					{
						dotNetReady = true ; 
					}

					// For Windows 2000 and XP, the service-pack check runs last and can override a
					// ready result.
					if ( os.StartsWith ( @"Windows 2000" ) || os.StartsWith ( @"Windows XP"))
					{
						if ( sp != null && sp.Length > 0)
						{
							// Only the last character is read, so "Service Pack 2" gives 2, and a
							// two-digit pack such as 12 is read as 2.
							char spchar = sp[sp.Length-1] ; 
							if ( char.IsNumber ( spchar)) 
							{
								int servpack = Int32.Parse ( spchar.ToString()) ; 
								if ( os.StartsWith ( "Windows 2000") && servpack < 3) 
								{
									dotNetReady = false ; 
								}
								else if ( os.StartsWith ( "Windows XP") && servpack < 2 ) 
								{
									dotNetReady = false ; 
								}
							}
							else
							{
								dotNetReady = false ; 
							}
						}
						else
						{
							dotNetReady = false ; 
						}
					}
				}
				else 
				{
					dotNetReady = false ; 
				}
			}
			else 
			{
				dotNetReady = false ; 
			}
			return dotNetReady ; 
		}

		/// <summary>
		/// The Version of the operating system
		/// </summary>
		public static string OSVersion
		{
			get
			{
				return System.Environment.OSVersion.Version.ToString() ; 
			}
		}

		/// <summary>
		/// The major version of the current operating system
		/// </summary>
		public static int OSMajorVersion
		{
			get
			{
				return System.Environment.OSVersion.Version.Major ; 
			}
		}

		
		/// <summary>
		/// The minor version of the current operating system
		/// </summary>
		public static int OSMinorVersion
		{
			get
			{
				return System.Environment.OSVersion.Version.Minor ; 
			}
		}
		/// <summary>
		/// The build version of the current operating system
		/// </summary>
		public static int OSBuildVersion
		{
			get
			{
				return System.Environment.OSVersion.Version.Build ; 
			}
		}

		public static int OSRevisionVersion
		{
			get
			{
				return System.Environment.OSVersion.Version.Revision ; 
			}
		}

		/// <summary>
		/// The service pack of the current operating system.
		/// </summary>
		public static string OSServicePack
		{
			// Maps an empty service pack string to "None" so callers get the same sentinel that
			// GetOSServicePack returns on failure.
			get
			{
				string sp =  System.Environment.OSVersion.ServicePack ; 
				if ( sp == string.Empty ) 
				{
					sp = "None" ; 
				}
				return sp ; 
			}
		}

	}
}
