using System;
using System.IO;
using System.Linq;
using DorraBex.Components;
using DorraBex.Components.Core;
using Xunit;

namespace Enterprise.Tests.Components
{
    /// <summary>
    /// The components the lender's stand-in publishes, fetched and installed through the program's
    /// updater: the roster, the download, the manifest and the integrity check.
    /// </summary>
    [Collection("Security")]
    public class ComponentDownloadTests : IDisposable
    {
        private readonly string folder;

        public ComponentDownloadTests()
        {
            LenderServices.Use();
            folder = LenderServices.UseOfflineFolder();
            DorraBex.Security.UserContext.Clear();
            Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
            ComponentUpdateManager.Initialise();
        }

        public void Dispose()
        {
            DorraBex.Security.UserContext.Clear();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheRosterOfANewClientIsInstalledAndEachComponentIsValid()
        {
            var roster = new ComponentUpdateService().GetUpdateRoster(new ComponentVersionDescriptor[0]).ToList();
            Assert.Equal(new[] { ComponentName.BrochureWare, ComponentName.ContextInformation, ComponentName.Documentation, ComponentName.RALDAROHelp },
                roster.Select(d => d.ComponentName).OrderBy(n => n.ToString()).ToArray());
            Assert.Contains(roster, d => d.Format.FormatType == UpdateFormatType.Zip);
            Assert.Contains(roster, d => d.Format.FormatType == UpdateFormatType.RawFile);

            var manager = new ComponentUpdateManager();
            foreach (ComponentUpdateDescriptor descriptor in roster)
            {
                manager.ApplyUpdate(descriptor);
                Assert.True(manager.IsComponentValid(descriptor.ComponentName), descriptor.ComponentName + " is not valid once installed");
            }

            // The files are where the jobs look for them: the brochure index, the documents, the help file,
            // and the contextual information the forms decrypt and read.
            Assert.True(File.Exists(Path.Combine(DorraBex.Offline.Storage.StorageProviders.StorageLocator.BrochureWare, "Content.html")));
            Assert.Equal(2, Directory.GetFiles(DorraBex.Offline.Storage.StorageProviders.StorageLocator.DocumentationPDFs, "*.pdf").Length);
            Assert.True(ComponentCache.GetComponent(ComponentName.RALDAROHelp).ConstituentFiles[0].Exists);
            Assert.NotNull(ContextualInfoHelper.Instance.GetContextualInfoText("Kfi.Residential.LoanAmount"));
        }

        [Fact]
        public void ADownloadWhoseChecksumDoesNotMatchIsRefusedAndTheInstalledVersionStays()
        {
            var manager = new ComponentUpdateManager();
            ComponentVersionDescriptor latest = manager.GetLatestComponentDescriptor(ComponentName.RALDAROHelp);
            manager.ApplyUpdate(latest);
            string installed = File.ReadAllText(ComponentCache.GetComponent(ComponentName.RALDAROHelp).ConstituentFiles[0].FullName);

            var tampered = (ComponentVersionDescriptor)latest.Clone();
            tampered.Format.Checksum = new string('0', 32);
            var refused = Assert.Throws<ComponentUpdateException>(() => manager.ApplyUpdate(tampered));

            Assert.Contains("does not match the expected checksum", refused.Message);
            Assert.True(manager.IsComponentValid(ComponentName.RALDAROHelp));
            Assert.Equal(installed, File.ReadAllText(ComponentCache.GetComponent(ComponentName.RALDAROHelp).ConstituentFiles[0].FullName));
        }

        [Fact]
        public void ARefusedDownloadLeavesNoUpdateInProgress()
        {
            // Documents tells the user the documentation is being updated while it is in progress.
            var manager = new ComponentUpdateManager();
            var tampered = (ComponentVersionDescriptor)manager.GetLatestComponentDescriptor(ComponentName.Documentation).Clone();
            tampered.Format.Checksum = new string('0', 32);
            Assert.Throws<ComponentUpdateException>(() => manager.ApplyUpdate(tampered));

            Assert.False(manager.IsUpdateInProgress(ComponentName.Documentation));
        }
    }
}
