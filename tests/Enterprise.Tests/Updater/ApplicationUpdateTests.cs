/*
 * Drives a real application update through the update facade against the lender service that
 * LenderServices reaches. Each test logs in and publishes a newer version folder into the
 * service's update folder, holding release notes and a help file. It also points the updater at a
 * temporary application folder holding the installed release notes. The tests cover the version
 * check, the manifest, download with hash checking, activation that overwrites the application's
 * files, and how the updater's entry point takes the serialized principal. Dispose clears the
 * login and removes the published version, so each test's check starts from the same state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Text;
using System.Threading;
using com.ixveLor.ApplicationUpdate;
using com.ixveLor.ApplicationUpdate.Facade;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;
using DorraBex.Offline.Forms.Shared.UpdateService;
using DorraBex.Security;
using Xunit;

namespace Enterprise.Tests.Updater
{
    /// <summary>
    /// The application update through the updater's own classes against the lender's stand-in (LenderServices.Uri):
    /// a newer version is placed in the stand-in's update folder for the test and removed after it.
    /// </summary>
    [Collection("Security")]
    public class ApplicationUpdateTests : IDisposable
    {
        /// <summary>
        /// Flags for reaching the facade's private static fields and methods by reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
        private static readonly Version Installed = new Version(99, 0, 0, 0);
        private static readonly Version Newer = new Version(99, 0, 0, 1);

        /// <summary>
        /// Unique per instance, so no two tests share an application folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "app-update-" + Guid.NewGuid().ToString("N"));
        private readonly string _app;
        private readonly string _published;
        private readonly string _offline;

        public ApplicationUpdateTests()
        {
            // The update service as the application registers it (ServiceManager), in place of any fake a test left.
            ServiceIdentifier id = new ServiceIdentifier(string.Empty, typeof(IUpdateService));
            ServiceConfiguration.RemoveService(id);
            LenderServices.Use();
            // LenderServices.Use may already register the update service; UpdateService is added
            // only if it did not, so one registration results.
            if (ServiceConfiguration.GetService(id) == null)
                ServiceConfiguration.AddService(id, typeof(UpdateService));
            // The update check runs after login and carries the session ticket.
            _offline = LenderServices.UseOfflineFolder();
            LenderServices.LoginResult login = LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers);
            // The failures are joined into the message, so a failed login shows why.
            Assert.True(login.Completed, string.Join("; ", login.Failures));

            // The stand-in run by CI (or LENDER_SERVICES_URI) serves the update folder of this working copy.
            string updates = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "..", "stubs", "LenderServices", "Data", "Public", "Updates"));
            // The folder exists only between this constructor and Dispose, so no other test sees
            // the newer version.
            _published = Path.Combine(updates, Newer.ToString());
            Directory.CreateDirectory(Path.Combine(_published, "Help"));
            File.WriteAllText(Path.Combine(_published, "ReleaseNotes.txt"), "Release notes of " + Newer);
            File.WriteAllBytes(Path.Combine(_published, "Help", "Guide.bin"), Encoding.UTF8.GetBytes("guide of " + Newer));

            _app = Directory.CreateDirectory(Path.Combine(_root, "app")).FullName;
            // A successful activation replaces this file; a refused download must leave it
            // unchanged.
            File.WriteAllText(Path.Combine(_app, "ReleaseNotes.txt"), "Release notes of " + Installed);

            // The facade is initialised once a process (CysaLix); each test starts it afresh.
            typeof(ApplicationUpdater).GetField("_updateManager", Private).SetValue(null, null);
            // Client's CodeBase points into _app, which is where the update is applied; the
            // executable file itself is never created.
            ApplicationUpdater.Initialize(Client());
        }

        public void Dispose()
        {
            // Clears the login made in the constructor.
            UserContext.Clear();
            Directory.Delete(_offline, true);
            Directory.Delete(_published, true);
            // An IOException here is swallowed, so a leftover temp folder does not fail the test,
            // unlike the two deletes above.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        private AssemblyName Client()
        {
            var name = new AssemblyName("BRITERIOApplication") { Version = Installed };
            name.CodeBase = new Uri(Path.Combine(_app, "BRITERIOApplication.exe")).AbsoluteUri;
            return name;
        }

        private static UpdateManager Manager()
        {
            // Reads the UpdateManager that Initialize stored in the facade's private static field.
            return (UpdateManager)typeof(ApplicationUpdater).GetField("_updateManager", Private).GetValue(null);
        }

        [Fact]
        public void ANewerVersionIsDueDownloadedCheckedAndAppliedToTheApplicationFolder()
        {
            // The application's check after login, then the facade's manifest (validated against Manifest.xsd).
            Assert.True(new DorraBex.Offline.Application.UpdateServiceClient().UpdateRequired(Installed.ToString(), ""));
            Assert.False(new DorraBex.Offline.Application.UpdateServiceClient().UpdateRequired(Newer.ToString(), ""));

            // The session is built from the manifest the service issued for Installed, whose id is
            // the new version string.
            using (UpdateSession session = Manager().CheckForUpdate(Client()))
            {
                Assert.Equal(Newer.ToString(), session.ManifestId);
                // ${NewVersion} is expanded from the manifest's variables.
                Assert.Equal(Newer.ToString(), session.ReplaceVariables("${NewVersion}"));
                // Download has to come before Activate, and each step advances State.
                session.Download();
                Assert.Equal(UpdateSessionState.Downloaded, session.State);
                session.Activate();
                Assert.Equal(UpdateSessionState.Activated, session.State);
            }

            // The published files, Help subfolder included, were copied over the application
            // folder.
            Assert.Equal("Release notes of " + Newer, File.ReadAllText(Path.Combine(_app, "ReleaseNotes.txt")));
            Assert.Equal("guide of " + Newer, File.ReadAllText(Path.Combine(_app, "Help", "Guide.bin")));
        }

        [Fact]
        public void TheSignedInUserIsPassedToCysaLix()
        {
            // The application serialises its principal onto CysaLix's command line; CysaLix takes it as its own.
            Type helper = typeof(DorraBex.Offline.Application.ApplicationUpdateHelper);
            // The first non-public constructor is invoked with three nulls; only
            // SerializePrincipal is called afterwards, and it works with them null.
            object instance = helper.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0].Invoke(new object[] { null, null, null });
            string principal = (string)helper.GetMethod("SerializePrincipal", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(instance, null);
            IPrincipal signedIn = Thread.CurrentPrincipal;
            try
            {
                // Taking the principal string, the entry point replaces Thread.CurrentPrincipal,
                // which the asserts check by identity and through UserContext.
                new com.ixveLor.ApplicationUpdate.Application.CysaLix(Path.Combine(_app, "BRITERIOApplication.exe"), _app, principal);

                Assert.NotSame(signedIn, Thread.CurrentPrincipal);
                Assert.Equal(LenderServices.User, UserContext.CurrentUsername);
                Assert.True(UserContext.IsAuthenticatedOnline);
            }
            finally
            {
                // Restores the test thread's principal so later tests are not run as the replaced
                // one.
                Thread.CurrentPrincipal = signedIn;
            }
        }

        [Fact]
        public void APrincipalOfAnotherKindIsRefusedByCysaLix()
        {
            MemoryStream stream = new MemoryStream();
            // A GenericPrincipal serialized with BinaryFormatter and base64-encoded in the same
            // string form, but of a type the entry point refuses.
            new BinaryFormatter().Serialize(stream, new GenericPrincipal(new GenericIdentity(LenderServices.User), null));
            IPrincipal signedIn = Thread.CurrentPrincipal;
            try
            {
                // The finally still restores the principal in case the constructor changed it
                // before throwing.
                Assert.Throws<SerializationException>(() => new com.ixveLor.ApplicationUpdate.Application.CysaLix(
                    Path.Combine(_app, "BRITERIOApplication.exe"), _app, Convert.ToBase64String(stream.ToArray())));
            }
            finally
            {
                Thread.CurrentPrincipal = signedIn;
            }
        }

        [Fact]
        public void AFileWhoseMd5DoesNotMatchTheManifestIsRefusedAndNothingIsApplied()
        {
            // The manifest, with each file's MD5, is fetched here, before the published file
            // changes.
            using (UpdateSession session = Manager().CheckForUpdate(Client()))
            {
                // The published file changes after its manifest was issued.
                File.WriteAllText(Path.Combine(_published, "ReleaseNotes.txt"), "Release notes, altered");

                // Download compares each fetched file's MD5 with the manifest's and throws on a
                // mismatch.
                var refused = Assert.Throws<HttpDownloadException>(() => session.Download());

                Assert.Contains("hash codes do not match", refused.Message);
                Assert.Equal(UpdateSessionState.DownloadError, session.State);
                // The mismatched file is not kept under the version's subfolder of the download
                // path.
                Assert.False(File.Exists(Path.Combine(session.DownloadPath, Newer.ToString(), "ReleaseNotes.txt")));
            }
            Assert.Equal("Release notes of " + Installed, File.ReadAllText(Path.Combine(_app, "ReleaseNotes.txt")));
        }

        [Fact]
        public void WithNoNewerVersionThereIsNoUpdate()
        {
            // An empty version folder offers no files, so CheckForUpdate returns null instead of a
            // session.
            Directory.Delete(_published, true);
            Directory.CreateDirectory(_published);

            Assert.Null(Manager().CheckForUpdate(Client()));
        }
    }
}
