/*
 * Tracks user idle time and session time with four Windows Forms timers: a user warning, a user
 * timeout, a session warning and a session timeout. Init sets their intervals, wires their Tick
 * handlers and leaves them disabled, so it must run before StartTimer starts all four together.
 * ResetTimer restarts only the timers still running, and the user and session pairs never stop
 * each other. Each warning handler shows an information box, and each timeout handler stops its
 * pair and raises the matching static event for subscribers.
 */
using System;
using DorraBex.Offline.Forms.Shared;
using System.Windows.Forms;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Forms.AIP;
using DorraBex.Offline.Registration;
using DorraBex.Security;
using DorraBex.Offline.UserData;

namespace DorraBex.Offline.Forms.Registration
{
    public class RALDAROTimeout
    {
        //Member Variables
        private static Timer UserTimeout;
        private static Timer UserTimeoutWarning;
        private static Timer SessionTimeout;
        private static Timer SessionTimeoutWarning;

        /// <summary>
        /// Raised with no arguments once a timeout elapses, and only if at least one handler is
        /// attached.
        /// </summary>
        public delegate void UserTimedOutEvent();
        public static event UserTimedOutEvent UserTimedOut;
        public delegate void SessionTimedOutEvent();
        public static event SessionTimedOutEvent SessionTimedOut;

        /// <summary>
        /// Defaults in milliseconds: 540000 is 9 minutes and 600000 is 10, so the user warning
        /// comes one minute before the user timeout; the session pair is 19 and 20 minutes.
        /// </summary>
        public const int USER_WARNING_VAL_MS = 540000;
        public const int USER_TIMEOUT_VAL_MS = 600000;
        public const int SESSION_WARNING_VAL_MS = 1140000;
        public const int SESSION_TIMEOUT_VAL_MS = 1200000;

        private const String m_strRALDAROTimeOutWarning = "You will be prompted shortly for your password if you leave the application idle.";
        private const String m_strRALDAROSessionTimeOutWarning = "You will have to log-in again if you leave the application idle.";
        private const String m_strRALDAROMsgBoxCaption = "DorraBex Online : Information";

        //Constructors
        static RALDAROTimeout()
        {
            // The static constructor builds the timers before any member runs, so Init and the
            // other methods can use them without a null check.
            UserTimeout = new Timer();
            UserTimeoutWarning = new Timer();
            SessionTimeout = new Timer();
            SessionTimeoutWarning = new Timer();
        }

        //Methods
        public static void Init(int nUserTimeOutWarningPrecedingTimeoutValue, int nUserTimeOutValue, int nSessionTimeOutWarningPrecedingTimeoutValue, int nSessionTimeOutValue)
        {
            // Each interval counts from StartTimer or ResetTimer, not back from the timeout, and
            // the Windows Forms Timer rejects values below 1.
            UserTimeoutWarning.Interval = nUserTimeOutWarningPrecedingTimeoutValue;
            // Every Init call subscribes the handlers again, so calling Init twice makes each Tick
            // run its handler twice.
            UserTimeoutWarning.Tick += new EventHandler(user_TimeoutWarning);
            UserTimeoutWarning.Enabled = false;

            UserTimeout.Interval = nUserTimeOutValue;
            UserTimeout.Tick += new EventHandler(user_Timeout);
            UserTimeout.Enabled = false;

            SessionTimeoutWarning.Interval = nSessionTimeOutWarningPrecedingTimeoutValue;
            SessionTimeoutWarning.Tick += new EventHandler(session_TimeoutWarning);
            SessionTimeoutWarning.Enabled = false;

            SessionTimeout.Interval = nSessionTimeOutValue;
            SessionTimeout.Tick += new EventHandler(session_Timeout);
            SessionTimeout.Enabled = false;
        }

        /// <summary>
        /// Same setup as the overload above, using the constant defaults.
        /// </summary>
        public static void Init()
        {
            UserTimeoutWarning.Interval = USER_WARNING_VAL_MS;
            UserTimeoutWarning.Tick += new EventHandler(user_TimeoutWarning);
            UserTimeoutWarning.Enabled = false;

            UserTimeout.Interval = USER_TIMEOUT_VAL_MS;
            UserTimeout.Tick += new EventHandler(user_Timeout);
            UserTimeout.Enabled = false;

            SessionTimeoutWarning.Interval = SESSION_WARNING_VAL_MS;
            SessionTimeoutWarning.Tick += new EventHandler(session_TimeoutWarning);
            SessionTimeoutWarning.Enabled = false;

            SessionTimeout.Interval = SESSION_TIMEOUT_VAL_MS;
            SessionTimeout.Tick += new EventHandler(session_Timeout);
            SessionTimeout.Enabled = false;
        }

        public static void StartTimer()
        {
            UserTimeoutWarning.Start();
            UserTimeout.Start();
            SessionTimeoutWarning.Start();
            SessionTimeout.Start();
        }

        public static void StopTimer()
        {
            UserTimeoutWarning.Stop();
            UserTimeout.Stop();
            SessionTimeoutWarning.Stop();
            SessionTimeout.Stop();
        }

        /// <summary>
        /// Stop then Start restarts the full interval from now. A timer that is already stopped,
        /// such as the user pair after user_Timeout, stays stopped.
        /// </summary>
        public static void ResetTimer()
        {
            if(UserTimeoutWarning.Enabled)
            {
                UserTimeoutWarning.Stop();
                UserTimeoutWarning.Start();
            }
            if(UserTimeout.Enabled)
            {
                UserTimeout.Stop();
                UserTimeout.Start();
            }
            if(SessionTimeoutWarning.Enabled)
            {
                SessionTimeoutWarning.Stop();
                SessionTimeoutWarning.Start();
            }
            if(SessionTimeout.Enabled)
            {
                SessionTimeout.Stop();
                SessionTimeout.Start();
            }
        }

        //Events
        public static void user_Timeout(Object sender, EventArgs e)
        {
            // Only the user pair stops here, so the session timers keep counting toward their own
            // timeout.
            UserTimeout.Stop();
            UserTimeoutWarning.Stop();
            if(UserTimedOut != null)
            {
                UserTimedOut();
            }
        }

        public static void session_Timeout(Object sender, EventArgs e)
        {
            SessionTimeout.Stop();
            SessionTimeoutWarning.Stop();
            // The frame logs the user out on this event, as the session warning tells them.
            if(SessionTimedOut != null)
            {
                SessionTimedOut();
            }
        }

        public static void user_TimeoutWarning(Object sender, EventArgs e)
        {
            // Stopping first keeps the warning from ticking again while its box is open.
            UserTimeoutWarning.Stop();
            if(BriterioMessageBox.Show(m_strRALDAROTimeOutWarning, m_strRALDAROMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // After OK the full warning interval runs again. With the defaults, the 10-minute
                // user timeout elapses first and stops it.
                UserTimeoutWarning.Start();
            }
        }

        public static void session_TimeoutWarning(Object sender, EventArgs e)
        {
            SessionTimeoutWarning.Stop();
            // As with the user warning, the session warning restarts only when the box returns OK.
            if(BriterioMessageBox.Show(m_strRALDAROSessionTimeOutWarning, m_strRALDAROMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
            {
                SessionTimeoutWarning.Start();
            }
        }
    }
}
