using System;
using DorraBex.Security.Authentication;
using DorraBex.Security.Principal;
using DorraBex.Security.WebServices;
using Xunit;

namespace Enterprise.Tests.Security
{
    [Collection("Security")]
    public class TicketLifetimeTests
    {
        private static SecurityTicket Ticket(DateTime expires)
        {
            return new SecurityTicket(new NrIdentity("SERVER:RALDARO\\RALDARO"), TicketFlags.Session, expires,
                new ClientTicketData(new byte[0], null), new byte[] { 1, 2, 3 });
        }

        [Fact]
        public void SecurityToken_IsCurrentOnlyWithinItsTimeToLive()
        {
            Assert.True(new NrSecurityToken(Ticket(DateTime.MaxValue), 300).IsCurrent);
            Assert.False(new NrSecurityToken(Ticket(DateTime.MaxValue), -1).IsCurrent);
        }
    }
}
