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
    }
}
