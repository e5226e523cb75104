/*
 * Hands out a new logger on each read of Log: a NullLogger while logging is disabled, otherwise an
 * adaptor over TraceLog.
 */
namespace DorraBex.Utilities.Logging
{
    public static class Logging
    {
        private static bool _enabled = true;
        public static ILog Log
        {
            get
            {
                if (!_enabled)
                    return new NullLogger();

                return new TraceLogAdaptor();
            }
        }

        public static bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }
}
