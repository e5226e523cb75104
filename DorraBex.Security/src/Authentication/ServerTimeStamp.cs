using System;
using System.Timers;
using Timer = System.Timers.Timer;

namespace DorraBex.Security.Authentication
{
    /// <summary>
    /// Estimates server UTC time as the last synced server time plus the Environment.TickCount
    /// elapsed since then.
    /// </summary>
    public sealed class ServerTimeStamp
    {
        public static ServerTimeStamp Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockStatic)
                    {
                        if (instance == null)
                            instance = new ServerTimeStamp();
                    }                    
                }

                return instance;
            }
        }

        private DateTime syncTimeStamp = DateTime.MinValue;
        private int syncTickCount;
        private bool isSynchronized;

        private object lockObject = new object();

        private Timer syncTimer;

        // sync once every five hours
        private const int DefaultSyncInterval = 3600000 * 5;
        // minimum of 5 minutes
        private const int MinimumSyncInterval = 300000;
        
        private static object lockStatic = new object();
        private static ServerTimeStamp instance;

        public ServerTimeStamp()
        {
            syncTimer = new Timer();
            syncTimer.Interval = DefaultSyncInterval;
            // The first sync runs synchronously before the timer starts, so construction waits on
            // the service call or its failure.
            Update();
            syncTimer.Elapsed += new ElapsedEventHandler(UpdateTimestamp);
            syncTimer.AutoReset = true;
            syncTimer.Start();
        }

        private DateTime GetUTCTimeOnServer()
        {
            WebServices.ITimeStampService timeStampService =
                (WebServices.ITimeStampService)com.ixveLor.ServiceModel.ServiceClientFactory.Factory.CreateServiceClient(
                    string.Empty, typeof(WebServices.ITimeStampService));
            string timeString = timeStampService.getUTCTime();
            return DateTime.Parse(timeString, null, System.Globalization.DateTimeStyles.AdjustToUniversal |
                System.Globalization.DateTimeStyles.AssumeUniversal);
        }

        private long MillisecondsSinceLastUpdate
        {
            get
            {
                return CalculateTickCountInterval(syncTickCount, Environment.TickCount);
            }
        }

        private long CalculateTickCountInterval(long startTicks, long endTicks)
        {
            long delta;
            if (endTicks >= startTicks)
            {
                delta = endTicks - startTicks;
            }
            else
            {
                // TickCount wraps from int.MaxValue to int.MinValue. Start MaxValue-10 and end
                // MinValue+5 give 10 + 5 + 1 = 16 ms.
                delta = (int.MaxValue - startTicks) +
                    ((long)int.MaxValue + 1 + endTicks) + 1;
            }

            return delta;
        }

        private void UpdateTimestamp(object sender, ElapsedEventArgs e)
        {
            Update();
        }

        private void UpdateFromTimestampService()
        {
            // Half of the measured round trip is added to the server time. A 400 ms call adds 200
            // ms.
            DateTime preUpdateTime = DateTime.Now;

            syncTimeStamp = GetUTCTimeOnServer();
            syncTickCount = Environment.TickCount;

            // correct for latency
            syncTimeStamp = syncTimeStamp.AddMilliseconds((int)DateTime.Now.Subtract(preUpdateTime).TotalMilliseconds/2);
            
            // if update time has dropped, make it longer as we trust this better. But it's size remains capped.
            syncTimer.Interval = DefaultSyncInterval;
            isSynchronized = true;
        }

        private void UpdateFromLocal()
        {
            // MinValue means the server has never answered, so the local clock is used and polling
            // drops to the minimum.
            if (syncTimeStamp == DateTime.MinValue)
            {
                syncTimeStamp = DateTime.Now.ToUniversalTime();
                syncTickCount = Environment.TickCount;

                // if there has been no update from the server, we need to decrease the update time
                // in the event the server is down. This still imposes a hard minimum though.
                syncTimer.Interval = MinimumSyncInterval;
            }
            else
            {
                // Each failed poll carries the estimate forward and halves the interval. 5 h falls
                // to 281250 ms after six failures, which is at or below the 5-minute floor, so the
                // clock is marked unsynchronized.
                syncTimeStamp = EstimatedTimeStamp;
                syncTickCount = Environment.TickCount;

                // if there has been no update from the server, we need to decrease the update time
                // in the event the server is down. This still imposes a hard minimum though.
                if (syncTimer.Interval > MinimumSyncInterval)
                    syncTimer.Interval /= 2;

                // if, eventually we hit our minimum server poll interval, then we are no longer synced.
                if (syncTimer.Interval <= MinimumSyncInterval)
                    isSynchronized = false;
            }
        }

        public void Update()
        {
            lock (lockObject)
            {
                try
                {
                    UpdateFromTimestampService();
                }
                catch
                {
                    // Any exception from the service, including a parse failure, falls back to the
                    // local estimate.
                    UpdateFromLocal();
                }
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return isSynchronized;
            }
        }

        private DateTime EstimatedTimeStamp
        {
            get
            {
                try
                {
                    return syncTimeStamp.AddMilliseconds(MillisecondsSinceLastUpdate);
                }
                catch
                {
                    // If AddMilliseconds overflows, one resync is tried. A second overflow
                    // propagates.
                    Update();
                    return syncTimeStamp.AddMilliseconds(MillisecondsSinceLastUpdate);
                }
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                lock (lockObject)
                {
                    // While unsynchronized, every read makes a blocking service call under the
                    // lock.
                    if (!isSynchronized)
                        Update();
                    return EstimatedTimeStamp;
                }
            }
        }
    }
}
