using DorraBex.Utilities.Events;

namespace DorraBex.Shared.Utilities
{
    /// <summary>
    /// Application-wide settings and services.
    /// </summary>
    public static class SystemOptions
    {
        private static readonly EventAggregator applicationEvents = new EventAggregator();

        /// <summary>
        /// The one event channel of the application (log out, forms opening and closing, ...).
        /// </summary>
        public static EventAggregator ApplicationEvents
        {
            get { return applicationEvents; }
        }

        /// <summary>
        /// Set once the debug output window has been opened for the current form.
        /// </summary>
        public static bool ShowDebugOutputWindow { get; set; }

        /// <summary>
        /// While set together with ShowDebugOutputWindow, every rule result is published as a
        /// DebugRuleLogEvent.
        /// </summary>
        public static bool ShowDebugRules { get; set; }

        /// <summary>
        /// When the "AddValidationLabels" application setting is true, each validation message is
        /// also put on a hidden label beside its control (control name plus error level), so
        /// automated tests can read it.
        /// </summary>
        public static bool AddValidationLabels
        {
            get
            {
                bool enabled;
                return bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["AddValidationLabels"], out enabled) && enabled;
            }
        }

        /// <summary>
        /// The application setting named key converted to T (invariant culture); defaultValue when
        /// it is unset or does not convert.
        /// </summary>
        public static T TryGet<T>(string key, T defaultValue)
        {
            string value = System.Configuration.ConfigurationManager.AppSettings[key];
            if (value == null)
                return defaultValue;
            try
            {
                return (T)System.Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.FormatException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Seconds between two uploads of the audit trail (AuditManager).
        /// </summary>
        public static int AuditPollInterval { get; set; } = 60;

        /// <summary>
        /// Buy-to-let DIP forms are offered unless the "BtlDipEnabled" application setting is false.
        /// </summary>
        public static bool IsBtlDipEnabled
        {
            get
            {
                bool enabled;
                return !bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["BtlDipEnabled"], out enabled) || enabled;
            }
        }

        /// <summary>
        /// For testing: the "Debug.Login.MigrationApplicableVersion" application setting, the lowest
        /// data migration version to run on every form whatever version it was saved in; null when unset.
        /// </summary>
        public static string DebugLoginMigrationApplicableVersion
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["Debug.Login.MigrationApplicableVersion"]; }
        }

        /// <summary>
        /// The version of the running application (its assembly version).
        /// </summary>
        public static System.Version ProductVersion
        {
            get { return typeof(SystemOptions).Assembly.GetName().Version; }
        }

        /// <summary>
        /// The "Client.Platform" application setting, the name of the platform the client runs as; null when unset.
        /// </summary>
        public static string Platform
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["Client.Platform"]; }
        }

        /// <summary>
        /// For testing: when the "BypassBankSearchWebService" application setting is true, bank
        /// account lookups answer with fixed test data instead of calling the address service.
        /// </summary>
        public static bool BypassBankSearchWebService
        {
            get { return TryGet("BypassBankSearchWebService", false); }
        }

        /// <summary>
        /// For testing: when the "BypassQuickAddress" application setting is true, addresses are
        /// taken as entered without calling the address service.
        /// </summary>
        public static bool BypassQuickAddress
        {
            get { return TryGet("BypassQuickAddress", false); }
        }

        /// <summary>
        /// When the "ShowControlNamesInContextualInformation" application setting is true, each
        /// field's contextual information popup shows the field's name instead of its help text.
        /// </summary>
        public static bool ShowControlNamesInContextualInformation
        {
            get { return showControlNamesInContextualInformation ?? TryGet("ShowControlNamesInContextualInformation", false); }
            // Set from the frame's Debug menu; holds for the rest of the run.
            set { showControlNamesInContextualInformation = value; }
        }

        private static bool? showControlNamesInContextualInformation;

        /// <summary>
        /// The name shown as the caption of application-wide messages.
        /// </summary>
        public static string ProductName
        {
            get { return "DorraBex Online"; }
        }

        /// <summary>
        /// When the "ShowDebugMenu" application setting is true, the frame shows its Debug menu.
        /// </summary>
        public static bool ShowDebugMenu
        {
            get { return TryGet("ShowDebugMenu", false); }
        }

        /// <summary>
        /// Products are downloaded at logon unless the "ProductDownloadEnabled" application
        /// setting is false.
        /// </summary>
        public static bool IsProductDownloadEnabled
        {
            get { return TryGet("ProductDownloadEnabled", true); }
        }

        /// <summary>
        /// Product information is shown from the downloaded brochureware unless the
        /// "BrochurewareEnabled" application setting is false (a folder of PDFs is listed then).
        /// </summary>
        public static bool IsBrochurewareEnabled
        {
            get { return TryGet("BrochurewareEnabled", true); }
        }

        /// <summary>
        /// For testing: the "Debug.Login.*" application settings answer the login workflow
        /// (user name, password and the three security answers); null when unset.
        /// </summary>
        public static string DebugLoginUsername
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["Debug.Login.Username"]; }
        }

        public static string DebugLoginPassword
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["Debug.Login.Password"]; }
        }

        public static string DebugLoginAnswer1
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["Debug.Login.Answer1"]; }
        }

        public static string DebugLoginAnswer2
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["Debug.Login.Answer2"]; }
        }

        public static string DebugLoginAnswer3
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["Debug.Login.Answer3"]; }
        }

        /// <summary>
        /// For testing: when the "Debug.Login.DisableTimers" application setting is true, the
        /// session and user timeouts are not started.
        /// </summary>
        public static bool DebugLoginDisableTimers
        {
            get { return TryGet("Debug.Login.DisableTimers", false); }
        }

        /// <summary>
        /// Sets the appSettings entry named key in the given configuration file to value, adding
        /// the entry (and the appSettings section) when missing.
        /// </summary>
        public static void UpdateConfigKey(string configFile, string key, string value)
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(configFile);

            System.Xml.XmlElement configuration = document.DocumentElement;
            System.Xml.XmlElement appSettings = (System.Xml.XmlElement)configuration.SelectSingleNode("appSettings");
            if (appSettings == null)
            {
                appSettings = document.CreateElement("appSettings");
                configuration.AppendChild(appSettings);
            }

            System.Xml.XmlElement entry = null;
            foreach (System.Xml.XmlElement add in appSettings.SelectNodes("add"))
            {
                if (add.GetAttribute("key") == key)
                {
                    entry = add;
                    break;
                }
            }
            if (entry == null)
            {
                entry = document.CreateElement("add");
                entry.SetAttribute("key", key);
                appSettings.AppendChild(entry);
            }
            entry.SetAttribute("value", value);

            document.Save(configFile);
        }
    }
}
