/*
 * Runs the offer-message path once from start to finish. It writes a notification file into the
 * message folder of the logged-in user under the work folder, logs in through LenderServices, then
 * invokes the Processor's private ProcessKfiOfferMessages once by reflection, without a scheduler.
 * The handler is told which application numbers to query, and the test checks that exactly one
 * event arrives for the matching application and that the file has moved into the acknowledged
 * subfolder. The Security collection keeps this test from running alongside others that change
 * UserContext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DorraBex.SecureMessaging;
using DorraBex.Security;
using Xunit;

namespace Enterprise.Tests.SecureMessaging
{
    /// <summary>
    /// The secure messages of the lender (KFI offers): a message the lender holds for the user is fetched by the
    /// program's offer processor, handed to its offer handler and acknowledged.
    /// </summary>
    [Collection("Security")]
    public class OfferMessageTests
    {
        [Fact]
        public void AnOfferPlacedForTheUserIsReceivedForItsApplicationAndAcknowledged()
        {
            LenderServices.Use();
            string folder = LenderServices.UseOfflineFolder();
            // A random ten-character id keeps repeated runs from colliding with files left behind
            // earlier.
            string id = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string messages = Path.Combine(StandInWorkFolder(), "Messages", LenderServices.User);
            Directory.CreateDirectory(messages);
            File.WriteAllText(Path.Combine(messages, id + ".xml"),
                "<kfi-notification><application-id>538313</application-id><document-id>9001</document-id>"
                + "<kfi-reference>KFI538313A</kfi-reference><time-stamp>2026-12-14T08:00:00</time-stamp></kfi-notification>");
            try
            {
                // Clears any user left by an earlier test so the login below starts from nothing.
                UserContext.Clear();
                Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
                var handler = new KfiOfferHandler();
                var received = new List<KfiOfferMessageReceivedEventArgs>();
                handler.KfiOfferMessageReceived += (sender, e) => received.Add(e);
                // Application 12 has no message waiting, so exactly one event is expected.
                handler.SetAppNumbersToQuery(new[] { 12, 538313 });

                // What the processor does at each tick of its scheduler.
                typeof(Processor).GetMethod("ProcessKfiOfferMessages", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Processor(handler), null);

                // Assert.Single also fails if the message were delivered twice.
                KfiOfferMessageReceivedEventArgs offer = Assert.Single(received);
                Assert.Equal(538313, offer.ApplicationNumber);
                Assert.Equal("KFI538313A", offer.KfiRef);
                // Acknowledgement is seen as the file moving from the user's folder into the
                // acknowledged subfolder under the same name.
                Assert.False(File.Exists(Path.Combine(messages, id + ".xml")));
                Assert.True(File.Exists(Path.Combine(messages, "acknowledged", id + ".xml")));
            }
            finally
            {
                UserContext.Clear();
                // Runs even when an assertion fails, and removes the folder returned by
                // UseOfflineFolder.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The stand-in's work folder: stubs/LenderServices/work of this checkout.</summary>
        private static string StandInWorkFolder()
        {
            // Walks up from the test binaries' folder until a parent containing
            // stubs/LenderServices turns up. If none exists, directory becomes null at the root
            // and the loop throws NullReferenceException.
            DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(directory.FullName, "stubs", "LenderServices")))
                directory = directory.Parent;
            return Path.Combine(directory.FullName, "stubs", "LenderServices", "work");
        }
    }
}
