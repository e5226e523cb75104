using System;
using DorraBex.Offline.Forms.Registration;
using Xunit;

namespace Enterprise.Tests.FormsRegistration
{
    public class FormsRegistrationTests
    {
        [Fact]
        public void Timeouts_RaiseTheirEvents_ForTheFrameToActOn()
        {
            // The frame prompts for the password on the user timeout and logs out on the session
            // timeout; both act only through these events.
            int user = 0, session = 0;
            RALDAROTimeout.UserTimedOutEvent onUser = () => user++;
            RALDAROTimeout.SessionTimedOutEvent onSession = () => session++;
            RALDAROTimeout.UserTimedOut += onUser;
            RALDAROTimeout.SessionTimedOut += onSession;
            try
            {
                RALDAROTimeout.user_Timeout(null, EventArgs.Empty);
                RALDAROTimeout.session_Timeout(null, EventArgs.Empty);
            }
            finally
            {
                RALDAROTimeout.UserTimedOut -= onUser;
                RALDAROTimeout.SessionTimedOut -= onSession;
            }
            Assert.Equal(1, user);
            Assert.Equal(1, session);
        }
    }
}
