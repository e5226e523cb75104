using System;
using com.ixveLor.Net;

namespace DorraBex.Shared.Utilities
{
    /// <summary>
    /// Tells whether the lender's services can be reached: the network is up and the user has
    /// not chosen to work offline.
    /// </summary>
    public sealed class NetworkApplicationManager
    {
        private NetworkApplicationManager()
        {
        }

        static NetworkApplicationManager()
        {
            sLockObject = new object();

            sNetworkListener = NetworkListener.CachedInstance;
            sNetworkListener.NetworkChanged += new EventHandler(sNetworkListener_NetworkChanged);

            // First check after 250 ms, then every second. This catches a change even when
            // NetworkChanged is not raised. The timer lives in a static field for the life of the
            // process.
            sNetworkTimer = new System.Threading.Timer(NetworkTimerCallback, null, 250, 1000);
        }

        /// <summary>
        /// Raises IsNetworkAvailableChanged only when the cached state flips. This can run on the
        /// timer thread, the listener's thread or a caller's thread.
        /// </summary>
        private static void UpdateNetworkState()
        {
            bool isAvailable = sNetworkListener.IsConnected;
            if (sIsNetworkAvailable != isAvailable)
            {
                sIsNetworkAvailable = isAvailable;
                OnIsNetworkAvailableChanged();
            }
        }

        /// <summary>
        /// Raised with a null sender because the class is static.
        /// </summary>
        private static void OnIsNetworkAvailableChanged()
        {
            if (IsNetworkAvailableChanged != null)
            {
                IsNetworkAvailableChanged(null, EventArgs.Empty);
            }
        }

        private static void OnIsOfflineChanged()
        {
            if (IsOfflineChanged != null)
            {
                IsOfflineChanged(null, EventArgs.Empty);
            }
        }

        private static void NetworkTimerCallback(object state)
        {
            // A tick that arrives while another is running returns at once rather than queueing on
            // the lock.
            if (sInTimerCallback)
            {
                return;
            }

            lock (sLockObject)
            {
                if (sInTimerCallback)
                {
                    return;
                }

                sInTimerCallback = true;
                try
                {
                    UpdateNetworkState();
                }
                finally
                {
                    sInTimerCallback = false;
                }
            }
        }

        public static bool IsOffline
        {
            get
            {
                return sIsOffline;
            }
            set
            {
                // The event is raised only when the value actually changes.
                if (sIsOffline != value)
                {
                    sIsOffline = value;
                    OnIsOfflineChanged();
                }
            }
        }

        public static bool IsNetworkAvailable
        {
            get
            {
                // Reading this polls the listener, so it can raise IsNetworkAvailableChanged on
                // the reader's thread.
                UpdateNetworkState();
                return sIsNetworkAvailable;
            }
        }

        public static bool IsConnected
        {
            get
            {
                // Connected means the user has not chosen offline and the network is up.
                return IsOffline == false && IsNetworkAvailable == true;
            }
        }

        public static event EventHandler IsNetworkAvailableChanged;

        public static event EventHandler IsOfflineChanged;

        private static bool sIsOffline;
        private static NetworkListener sNetworkListener;
        private static System.Threading.Timer sNetworkTimer;
        private static bool sInTimerCallback;
        private static bool sIsNetworkAvailable;
        private static object sLockObject;

        #region EventHandlers

        private static void sNetworkListener_NetworkChanged(object sender, EventArgs e)
        {
            UpdateNetworkState();
        }

        #endregion
    }
}
