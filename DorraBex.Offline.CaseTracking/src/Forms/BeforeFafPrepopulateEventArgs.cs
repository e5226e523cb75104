/*
 * Event data that carries a Case and a status; both have public setters, so a handler can swap the
 * case or set the status to Cancelled or Error.
 */
using System;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.Forms
{
    public class BeforeFafPrepopulateEventArgs : EventArgs
    {
        public enum EventStatus
            {
            None = 0,
            Cancelled,
            Error
            }

        private Case mCase;
        private EventStatus mStatus;

        /// <summary>
        /// Status starts at None, so it stays None when no handler sets it.
        /// </summary>
        public BeforeFafPrepopulateEventArgs(Case formCase)
        {
            mCase = formCase;
            mStatus = EventStatus.None;
        }

        public Case Case
        {
            get { return mCase; }
            set { mCase = value; }
        }

        public EventStatus Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }
    }
}
