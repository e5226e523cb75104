// Stand-in for the ABCpdf renderer (WebSupergoo.ABCpdf8): the process-wide settings the program
// sets at start.
using System;

namespace WebSupergoo.ABCpdf8
{
	public static class XSettings
	{
		private static string redistributionLicense;

		/// <summary>
		/// Installs the licence the application ships with, for the rest of the process. The text is
		/// kept as given; no key is treated specially. Null or empty text is refused.
		/// </summary>
		public static void InstallRedistributionLicense(string license)
		{
			if (string.IsNullOrEmpty(license))
			{
				throw new ArgumentException("A licence key is required.", "license");
			}
			redistributionLicense = license;
		}
	}
}
