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
    }
}
