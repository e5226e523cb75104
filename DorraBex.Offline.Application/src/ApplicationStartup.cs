/*
 * Checks the current user's Windows regional date and time settings before the application goes
 * on. PerformStartupChecks runs a RegionalSettingsCheck, which reads six values from the registry
 * through RegionalSettings and fails if any value is missing or contains a space. On failure it
 * shows a notice, repairs the values, writes them back and returns Restart. Any exception raised
 * along the way is logged, shown to the user and turned into Exit.
 */
namespace DorraBex.Offline.Application
{
    using System;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using DorraBex.Utilities.Logging;

    class ApplicationStartup
    {
        /// <summary>
        /// Returns Continue when the settings pass, Restart after they have been rewritten, or Exit
        /// when the check throws.
        /// </summary>
        public static StartupCheckResult PerformStartupChecks()
        {
            StartupCheckResult result = StartupCheckResult.Continue;
            try
            {
                StartupCheckResult checkResult = new RegionalSettingsCheck().Check();
                // The check's result replaces the current one only when it compares greater, so
                // the declared order of the StartupCheckResult members decides which outcome wins.
                if (checkResult > result)
                    result = checkResult;
            }
            catch (Exception exn)
            {
                // Registry and UI failures both land here; the user sees a generic message and the
                // result becomes Exit.
                Logging.Log.Error(exn.Message, exn);
                MessageBox.Show("Failed application startup checks, please report this error to DorraBex support.");
                result = StartupCheckResult.Exit;
            }
            return result;
        }

        /// <summary>
        /// A wrapper around the OS regional settings.
        /// </summary>
        private class RegionalSettings
        {
	        /// <summary>
	        /// Each field holds the raw registry string, or null when the value is absent or the
	        /// key could not be opened.
	        /// </summary>
	        private string amSymbol;
	        private string pmSymbol;
	        private string timeSeperator;
	        private string timeFormat;
	        private string dateSeperator;
	        private string dateFormat;

            /// <summary>
            /// Relative path under HKEY_CURRENT_USER, used for both reading and writing.
            /// </summary>
            private const string RegionalSettingsKey = @"Control Panel\International";

            public RegionalSettings()
            {
                // Opens the key read-only; if it does not exist, OpenSubKey returns null and all
                // six fields stay null, which makes the check fail and the fix fill in defaults.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegionalSettingsKey);

                if (key != null)
                {
                    try
                    {
                        this.amSymbol      = GetRegistryValueAsString(key, "s1159");
                        this.pmSymbol      = GetRegistryValueAsString(key, "s2359");
                        this.timeSeperator = GetRegistryValueAsString(key, "sTime");
                        this.timeFormat    = GetRegistryValueAsString(key, "sTimeFormat");
                        this.dateSeperator = GetRegistryValueAsString(key, "sDate");
                        this.dateFormat    = GetRegistryValueAsString(key, "sShortDate");
                    }
                    finally
                    {
                        // Closing in finally releases the key handle even when a read throws.
                        key.Close();
                    }
                }
            }
            
            public void Update()
            {
                // Opens the key for writing, or creates it when absent, so settings that were
                // missing in the constructor can still be saved.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegionalSettingsKey, true) ?? Registry.CurrentUser.CreateSubKey(RegionalSettingsKey);

	            if (key != null)
                {
		            try
                    {
			            // All six values are written as string values, including those the fix
			            // left unchanged.
			            key.SetValue("s1159",      this.amSymbol,      RegistryValueKind.String);
			            key.SetValue("s2359",      this.pmSymbol,      RegistryValueKind.String);
			            key.SetValue("sTime",      this.timeSeperator, RegistryValueKind.String);
			            key.SetValue("sTimeFormat",this.timeFormat,    RegistryValueKind.String);
			            key.SetValue("sDate",      this.dateSeperator, RegistryValueKind.String);
			            key.SetValue("sShortDate", this.dateFormat,    RegistryValueKind.String);
                    }
                    finally
                    {
                        key.Close();
                    }
                }
            }

            /// <summary>
            /// Returns null for a missing value; a value of another registry type is turned into
            /// text with ToString instead of being rejected.
            /// </summary>
            private static string GetRegistryValueAsString(RegistryKey key, string name)
            {
                object value = key.GetValue(name);
                if (value != null)
                {
                    string result = value as string;
                    return result ?? value.ToString();
                }

                return null;
            }

	        public string AMSymbol
	        {
		        get { return this.amSymbol; }
		        set { this.amSymbol = value; }
	        }
        
	        public string PMSymbol
	        {
		        get { return this.pmSymbol; }
		        set { this.pmSymbol = value; }
	        }
        
	        public string TimeSeperator
	        {
		        get { return this.timeSeperator; }
		        set { this.timeSeperator = value; }
	        }
        
	        public string TimeFormat
	        {
		        get { return this.timeFormat; }
		        set { this.timeFormat = value; }
	        }
        
	        public string DateSeperator
	        {
		        get { return this.dateSeperator; }
		        set { this.dateSeperator = value; }
	        }
        
	        public string DateFormat
	        {
		        get { return this.dateFormat; }
		        set { this.dateFormat = value; }
	        }
        }
        
        /// <summary>
        /// Confirm the OS regional setting are within certain bounds required for BRITERIO.
        /// </summary>
        private class RegionalSettingsCheck
        {
            /// <summary>
            /// Reads the settings fresh on each call. When a value fails, it is repaired and saved,
            /// and Restart is returned so the caller can restart with the new settings.
            /// </summary>
            public StartupCheckResult Check()
            {
                RegionalSettings settings = new RegionalSettings();

                if (!this.CheckRegionalSettings(settings))
                {
                    if (this.PromptUserToUpdateRegionalSettings())
                    {
                        this.FixRegionalSettings(settings);
                        return StartupCheckResult.Restart;
                    }
                    else
                        return StartupCheckResult.Exit;
                }
                else
                    return StartupCheckResult.Continue;
            }

            private bool PromptUserToUpdateRegionalSettings()
            {
                // Shows the notice and always returns true, so the user has no way to decline at
                // this point.
                MessageBox.Show("There is a known issue relating to the use of space characters in regional settings and the .NET 2.0 framework. Please click OK to correct this issue, the application will be restarted.");
                return true;
            }

            private bool CheckRegionalSettings(RegionalSettings settings)
            {
                return this.CheckRegionalSettings(
                    settings.AMSymbol,
                    settings.PMSymbol,
                    settings.TimeSeperator,
                    settings.TimeFormat,
                    settings.DateSeperator,
                    settings.DateFormat);
            }

            /// <summary>
            /// Stops at the first null or space-containing value; an empty string passes, since it
            /// contains no space.
            /// </summary>
            private bool CheckRegionalSettings(params string[] settings)
            {
                foreach (string setting in settings)
                {
                    if (setting == null)
                        return false;

                    if (setting.Contains(" "))
                        return false;
                }
                return true;
            }
            
            /// <summary>
            /// A non-empty value without spaces is returned unchanged. Otherwise it is trimmed and
            /// its inner spaces are replaced: "HH mm ss" with ":" becomes "HH:mm:ss", and " AM "
            /// with an empty replacement becomes "AM". Null, "" or "   " all fall back to
            /// nullOrEmptySetting.
            /// </summary>
            private string FixRegionalSetting(string value, string spaceReplacement, string nullOrEmptySetting)
            {
                if (value == null)
                    return nullOrEmptySetting;

                if (value.Length == 0 || value.Contains(" "))
                {
                    value = value.Trim();

                    if (value.Length == 0)
                        return nullOrEmptySetting;

                    value = value.Replace(" ", spaceReplacement);

                    if (value.Length == 0)
                        return nullOrEmptySetting;
                }

                return value;
            }
            
            private void FixRegionalSettings(RegionalSettings settings)
            {
				// Spaces are removed outright from symbols and separators, while in the format
				// strings they become the matching separator, e.g. "dd MM yyyy" becomes
				// "dd/MM/yyyy".
				settings.AMSymbol      = this.FixRegionalSetting(settings.AMSymbol,      string.Empty, "AM");
				settings.PMSymbol      = this.FixRegionalSetting(settings.PMSymbol,      string.Empty, "PM");
				settings.TimeSeperator = this.FixRegionalSetting(settings.TimeSeperator, string.Empty, ":");
				settings.TimeFormat    = this.FixRegionalSetting(settings.TimeFormat,    ":", "HH:mm:ss");
				settings.DateSeperator = this.FixRegionalSetting(settings.DateSeperator, string.Empty, "/");
				settings.DateFormat    = this.FixRegionalSetting(settings.DateFormat,    "/", "dd/MM/yyyy");
				// Nothing reaches the registry until this single write, after all six values have
				// been fixed.
				settings.Update();
            }
        }
    }
}
