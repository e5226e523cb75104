/*
 * Raises ProcessMessagesEvent on a timer whose interval comes from a system parameter given in
 * seconds. Ticks run on timer threads, so KfiOfferPoll uses isProcessing under lockObject to skip
 * a tick while a previous one is still running. Failures in a row are counted: a success resets
 * the count, and the tenth consecutive failure shows a message box and stops the timer.
 */
using System;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Utilities.Logging;
using DorraBex.SecureMessaging.Enums;

namespace DorraBex.SecureMessaging
{
    public class Scheduler
    {
        #region Event delegates
        public event EventHandler<MessageEventArgs> ProcessMessagesEvent;        
        #endregion

        private System.Timers.Timer kfiOfferTimer;
        private int defaultPollingInterval;
        private int errorCounter;
        private bool isProcessing;
        private object lockObject = new object();
        /// <summary>
        /// Converts the interval parameter to milliseconds, e.g. 30 becomes a 30000 ms timer
        /// period.
        /// </summary>
        private readonly int pollingMultiplier = 1000;

        public Scheduler()
        {
            defaultPollingInterval = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.OFFER_INTERVAL_CLIENT);
        }

        public void StartPolling()
        {
            // A zero or negative interval disables polling; no timer is created, so StopPolling
            // then does nothing.
            if(defaultPollingInterval > 0) 
            {
                kfiOfferTimer = new System.Timers.Timer(defaultPollingInterval * pollingMultiplier);
                kfiOfferTimer.Elapsed +=new System.Timers.ElapsedEventHandler(KfiOfferPoll);
                kfiOfferTimer.Start();
            }
        }
        public void StopPolling()
        {
            if (kfiOfferTimer != null && kfiOfferTimer.Enabled == true)
            {
                kfiOfferTimer.Stop();
            }
        }

        private void KfiOfferPoll(object sender, System.Timers.ElapsedEventArgs e)
        {
            // This unlocked check lets an overlapping tick return without waiting; the second
            // check, inside the lock, is the one that decides.
            if (isProcessing)
            {
                return;
            }
            lock (lockObject)
            {
                if (isProcessing)
                {
                    return;
                }
                isProcessing = true;
                try
                {
                    if(ProcessMessagesEvent != null) 
                    {
                        ProcessMessagesEvent(this, new MessageEventArgs(MessageType.KfiOffer));
                        // The count resets only when a subscriber exists and returns without
                        // throwing.
                        errorCounter = 0;
                    }
                }
                catch(Exception x)
                {
                    Logging.Log.Error(x.Message, x);
                    errorCounter++;
                    // After ten failures in a row, polling stays stopped until StartPolling is
                    // called again, which creates a new timer.
                    if(errorCounter >= 10)
                    {
                        BriterioMessageBox.Show("BRITERIO has encountered a problem whilst trying to retrieve an Offer. Please contact us to report this issue.");
                        this.StopPolling();  
                    }
                } 
                finally 
                {
                     isProcessing =false;   
                }
            }
        }      
    }
}
