namespace com.ixveLor.Management
{
	using System;
	using System.IO;
	using com.ixveLor.CodeBase.TraceLog;
	using Microsoft.Win32;

	public class SystemInfoHelper
	{
		private const string s_dotNetFramworkRegKey = @"SOFTWARE\Microsoft\.NETFramework";

		/// <summary>
		/// Returns the highest framework folder name under InstallRoot without its "v" prefix, or
		/// "None" when the key or folder is missing.
		/// </summary>
		public static string GetDotNetLatestVersion()
		{
			RegistryKey dotnetRegKey = Registry.LocalMachine.OpenSubKey(s_dotNetFramworkRegKey);
			string dotNetVersion = "None";

			if (dotnetRegKey != null)
			{
				// If InstallRoot is absent, installRoot is null and the DirectoryInfo constructor
				// throws ArgumentNullException.
				string installRoot = dotnetRegKey.GetValue("InstallRoot") as string;
				DirectoryInfo dotNetInstall = new DirectoryInfo(installRoot);

				if (dotNetInstall.Exists)
				{
					DirectoryInfo[] versions = dotNetInstall.GetDirectories();

					foreach (DirectoryInfo directory in versions)
					{
						if (directory.Exists)
						{
							string version = directory.Name.Replace("v", string.Empty);
							
							// mscorlib is installed with the framework.
							// If it is present then the framework is installed in that folder.

							if (directory.GetFiles("mscorlib.dll").Length == 1)
							{
								// string.Compare is ordinal by culture text, not numeric, so
								// "10.0" sorts below "4.0". The "None" check makes the first match
								// win regardless of the comparison.
								if (string.Compare(version, dotNetVersion) > 0 || dotNetVersion == "None")
								{
									dotNetVersion = version;
								}
							}
							else // .NET 3.0 - 3.5
							{
								// Folders without mscorlib.dll count only when they contain a WPF
								// subfolder.
								DirectoryInfo[] subDirs = directory.GetDirectories();

								// WPF directory is installed with the framework. 
								// If present then the framework is installed in that folder

								foreach (DirectoryInfo wpfDir in subDirs)
								{
									if (wpfDir.Exists && wpfDir.Name == "WPF")
									{
										if (string.Compare(version, dotNetVersion) > 0 || dotNetVersion == "None")
										{
											dotNetVersion = version;
										}
									}
								}
							}
						}
					}
				}
			}

			return dotNetVersion;
		}
	}
}
