/*
 * Checks the handler that turns a KFI notification message into an offer event. It parses the XML
 * body, raises the event with the application number, document reference and KFI reference, and
 * returns the message's id.
 */
using System;
using DorraBex.SecureMessaging;
using Xunit;

namespace Enterprise.Tests.Products
{
    public class KfiOfferHandlerTests
    {
        /// <summary>
        /// Adds one message-id header for each id given, so tests can build messages with no id,
        /// one id or several.
        /// </summary>
        private static Message Offer(string kfiRef, params string[] messageIds)
        {
            var message = new Message();
            foreach (string id in messageIds)
                message.AddHeader("message-id", new[] { id });
            message.Body = "<kfi-notification><application-id>538313</application-id><document-id>62</document-id>"
                + "<kfi-reference>" + kfiRef + "</kfi-reference><time-stamp>2024-03-01T10:00:00</time-stamp></kfi-notification>";
            return message;
        }

        [Fact]
        public void ProcessMessage_RaisesTheOfferAndReturnsItsMessageId()
        {
            var handler = new KfiOfferHandler();
            KfiOfferMessageReceivedEventArgs received = null;
            handler.KfiOfferMessageReceived += (s, e) => received = e;

            Assert.Equal("1234", handler.ProcessMessage(Offer("KFI-9", "1234")));
            Assert.Equal(538313, received.ApplicationNumber);
            Assert.Equal(62L, received.DocRef);
            Assert.Equal("KFI-9", received.KfiRef);
        }

        [Fact]
        public void ProcessMessage_RejectsMissingOrRepeatedIdAndEmptyReference()
        {
            var handler = new KfiOfferHandler();
            bool raised = false;
            handler.KfiOfferMessageReceived += (s, e) => raised = true;

            // Assert.Throws matches the exact type, so the handler must throw plain Exception for
            // a missing id, two ids and an empty reference. The raised flag staying false shows no
            // event fires before any of these refusals.
            Assert.Throws<Exception>(() => handler.ProcessMessage(Offer("KFI-9")));
            Assert.Throws<Exception>(() => handler.ProcessMessage(Offer("KFI-9", "1", "2")));
            Assert.Throws<Exception>(() => handler.ProcessMessage(Offer("", "1234")));
            Assert.False(raised);
        }

        [Fact]
        public void GetQueryMessage_IsNullWithNoApplicationsToQuery()
        {
            var handler = new KfiOfferHandler();
            handler.SetAppNumbersToQuery(new int[0]);

            // An empty list of application numbers leaves nothing to query, so no message is
            // built.
            Assert.Null(handler.GetQueryMessage());
        }
    }
}
