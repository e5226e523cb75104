/*
 * Tests the update facade's decisions in isolation. FakeUpdateService is registered for the update
 * service, so each test controls the manifest through its static fields. The facade's private
 * static UpdateManager and UpdateSession are reset or filled by reflection. The checks cover
 * whether a manifest opens a session, which assemblies the updater manifest offers, and, for a
 * file verified by its MD5, activation and the completion events when the private update thread
 * method is run on the test thread.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml;
using com.ixveLor.ApplicationUpdate;
using com.ixveLor.ApplicationUpdate.Configuration;
using com.ixveLor.ApplicationUpdate.Facade;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;
using DorraBex.Offline.Forms.Shared.UpdateService;
using Xunit;
using Common = com.ixveLor.ApplicationUpdate.Common;

namespace Enterprise.Tests.Updater
{
    /// <summary>
    /// Stands for the update service: GetUpdates answers with the manifest the test sets.
    /// </summary>
    public class FakeUpdateService : IUpdateService
    {
        /// <summary>
        /// The service is registered by type and instantiated elsewhere, so tests set it through a
        /// static. null makes GetUpdates return null.
        /// </summary>
        public static string Manifest;
        /// <summary>
        /// Records the clientVersion of the last GetUpdates call.
        /// </summary>
        public static string VersionAsked;

        public string[] GetUpdates(string clientVersion, string currentManifestId)
        {
            VersionAsked = clientVersion;
            // A one-element array holding the manifest, or null when none is set.
            return Manifest == null ? null : new[] { Manifest };
        }

        /// <summary>
        /// Only GetUpdates is used here; any call to these members fails the test with
        /// NotSupportedException.
        /// </summary>
        public bool CheckForUpdate(string clientVersion, out string updateUrl) { throw new NotSupportedException(); }
        public bool CheckForSecureUpdate(string clientVersion, out string updateUrl, out string credsXml) { throw new NotSupportedException(); }
        public AssemblyDescription[] GetUpdater(AssemblyDescription[] clientAssemblyDescriptions) { throw new NotSupportedException(); }
        public bool UpdateRequired(string clientVersion, string currentManifestId) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The facade's decisions, without its windows (under Mono a second UI thread is not reliable
    /// in a shared test process): the private steps are reached through reflection.
    /// </summary>
    public class UpdaterFacadeTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
        private readonly string _root = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
        private readonly string _app;
        /// <summary>
        /// Captured at construction so Dispose can restore the process-wide current directory that
        /// the constructor changes.
        /// </summary>
        private readonly string _oldDirectory = Directory.GetCurrentDirectory();

        public UpdaterFacadeTests()
        {
            ServiceIdentifier id = new ServiceIdentifier(string.Empty, typeof(IUpdateService));
            // Removing first drops any registration for the id that another test class left, so
            // the fake is the only one.
            ServiceConfiguration.RemoveService(id);
            ServiceConfiguration.AddService(id, typeof(FakeUpdateService));

            _app = Directory.CreateDirectory(Path.Combine(_root, "app")).FullName;
            // Old version folders are pruned beside the working folder.
            Directory.SetCurrentDirectory(_app);

            // The updater is initialised once a process (CysaLix); each test starts it afresh.
            typeof(ApplicationUpdater).GetField("_updateManager", Private).SetValue(null, null);
            ApplicationUpdater.Initialize(Client());
        }

        public void Dispose()
        {
            // The fake goes, so the program's own registration (ServiceManager) can be made after these tests.
            ServiceConfiguration.RemoveService(new ServiceIdentifier(string.Empty, typeof(IUpdateService)));
            // Moving out of _app first lets its folder be deleted.
            Directory.SetCurrentDirectory(_oldDirectory);
            // A failed delete leaves temp files but does not fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        private AssemblyName Client()
        {
            var name = new AssemblyName("Client") { Version = new Version(1, 2, 3, 4) };
            name.CodeBase = new Uri(Path.Combine(_app, "Client.exe")).AbsoluteUri;
            return name;
        }

        private static string ManifestXml(string downloads)
        {
            return "<Manifest xmlns='http://www.ixveLor.com/Schema/Manifest.xsd' id='m1'>" +
                   "<Variable name='NewVersion' value='1.2.3.5' /><Variable name='OldVersion' value='1.2.3.4' />" +
                   "<UpdateMethod name='Default'><Downloads baseSourcePath='http://localhost:1/'>" + downloads +
                   "</Downloads></UpdateMethod></Manifest>";
        }

        [Fact]
        public void UpdateCheck_NoManifestMeansNoUpdate_AManifestStartsASessionForIt()
        {
            var manager = (UpdateManager)typeof(ApplicationUpdater).GetField("_updateManager", Private).GetValue(null);

            FakeUpdateService.Manifest = null;
            // With no manifest there is no session; the service was still asked, with the client's
            // version in dotted form.
            Assert.Null(manager.CheckForUpdate(Client()));
            Assert.Equal("1.2.3.4", FakeUpdateService.VersionAsked);

            FakeUpdateService.Manifest = ManifestXml("");
            using (UpdateSession session = manager.CheckForUpdate(Client()))
            {
                Assert.Equal("m1", session.ManifestId);
                // A new session has not downloaded anything yet.
                Assert.Equal(UpdateSessionState.None, session.State);
            }
        }

        [Fact]
        public void UpdaterManifest_OffersANewerVersionOfALocalAssemblyThatRequiresNothing()
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<ApplicationUpdater><Assembly name='Facade' version='1.0.0.1' path='Facade.dll' /></ApplicationUpdater>");
            var local = new Common.AssemblyDescriptionCollection();
            local.Add(new Common.AssemblyDescription("Facade", "1.0.0.0", "Facade.dll"));

            // Compare returns the manifest's entry for Facade because its version is above the
            // local one.
            Common.AssemblyDescriptionCollection offered = new Common.ApplicationUpdaterManifest(xml).Compare(local);

            Assert.Equal(1, offered.Count);
            Assert.Equal("1.0.0.1", offered[0].Version);
        }

        [Fact]
        public void DownloadedUpdate_IsActivatedAndReportedCompleteWithRestart()
        {
            byte[] payload = { 1, 2, 3, 4, 5 };
            File.WriteAllBytes(Path.Combine(_app, "payload.bin"), payload);
            // BitConverter gives uppercase hex pairs joined by dashes; removing the dashes leaves
            // the 32-character MD5 form the manifest's hash attribute holds.
            string hash = BitConverter.ToString(MD5.Create().ComputeHash(payload)).Replace("-", string.Empty);
            string xml = ManifestXml("<Download source='payload.bin' target='payload.bin' hash='" + hash + "' />");
            // The manifest is deserialized directly, bypassing the service, and the session is
            // built from it.
            var manifest = (Manifest)new ManifestSerializer().Deserialize(new XmlTextReader(new StringReader(xml)));
            UpdateSession session = UpdateSession.CreateSession(Client(), manifest, true);
            session.Download();
            Assert.Equal(UpdateSessionState.Downloaded, session.State);
            // UpdateThreadMethod works on the session in this private static field, so the
            // downloaded session is placed there.
            typeof(ApplicationUpdater).GetField("_updateSession", Private).SetValue(null, session);
            int completed = 0, failed = 0;
            // The counters show how often each static event fired.
            EventHandler onComplete = (s, e) => completed++, onFailed = (s, e) => failed++;
            ApplicationUpdater.UpdateComplete += onComplete;
            ApplicationUpdater.UpdateFailed += onFailed;
            try
            {
                // Invoked on the test thread, so activation and the events run synchronously
                // before the asserts.
                typeof(ApplicationUpdater).GetMethod("UpdateThreadMethod", Private).Invoke(null, null);
            }
            finally
            {
                // The events are static, so the handlers are removed to keep them from outliving
                // the test.
                ApplicationUpdater.UpdateComplete -= onComplete;
                ApplicationUpdater.UpdateFailed -= onFailed;
            }

            Assert.Equal(UpdateSessionState.Activated, session.State);
            Assert.Equal(1, completed);
            Assert.Equal(0, failed);
            // Read on a new facade instance, so the flag comes from state shared across instances.
            Assert.True(new UpdaterFacade().RestartRequired);
        }
    }
}
