/*
 * Carries the values parsed from one notification to event subscribers; each property is set once
 * in the constructor and has a private setter.
 */
using System;

namespace DorraBex.SecureMessaging
{
    public class KfiOfferMessageReceivedEventArgs : EventArgs
    {
        public KfiOfferMessageReceivedEventArgs(int applicationNumber, long docRef, string kfiRef, string timeStamp)
        {
            ApplicationNumber = applicationNumber;
            DocRef = docRef;
            KfiRef = kfiRef;
            TimeStamp = timeStamp;
        }

        public int ApplicationNumber { get; private set; }
        public long DocRef { get; private set; }
        public string KfiRef { get; private set; }
        public string TimeStamp { get; private set; }
    }
}
