using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;
using com.ixveLor.Tasks;
using DorraBex.Components;
using DorraBex.Offline.Application;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration.RegistrationWebService;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Security.Principal;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.Application
{
    /// <summary>
    /// The application's own jobs: the menus it builds, its startup checks, the logon tasks and
    /// how it acts on the updater's exit code.
    /// </summary>
    public class ApplicationTests
    {
        private static readonly Assembly App = typeof(mdiFrame).Assembly;

        public ApplicationTests()
        {
            // Storage lives under %PROGRAMDATA%; a run of its own keeps earlier runs' data out.
            if (Environment.GetEnvironmentVariable("PROGRAMDATA") == null)
                Environment.SetEnvironmentVariable("PROGRAMDATA", Path.Combine(Path.GetTempPath(), "Enterprise.Tests." + Guid.NewGuid().ToString("N")));
        }

        /// <summary>Collects the menu a form is given.</summary>
        private class MenuTarget : IMenuForm
        {
            public readonly List<MenuItemDefinition> Items = new List<MenuItemDefinition>();
            public void AddMenuItem(MenuItemDefinition definition) { Items.Add(definition); }
            public void UpdateMenuItem(MenuItemDefinition definition) { }
            public void ClearMenuItems() { Items.Clear(); }

            public IEnumerable<MenuItemDefinition> All()
            {
                var stack = new Stack<MenuItemDefinition>(Items);
                while (stack.Count > 0)
                {
                    var item = stack.Pop();
                    yield return item;
                    foreach (var child in item.Children) stack.Push(child);
                }
            }
        }

        [Fact]
        public void MainMenu_WithNobodyLoggedIn_OffersOnlyLoginHelpAndAbout()
        {
            Thread.CurrentPrincipal = new NrPrincipal();
            ServiceLocator.Instance.Register<DorraBex.Offline.Registration.IRegistrationService>(new DorraBex.Offline.Registration.RegistrationService());
            ComponentUpdateManager.Initialise();
            // The services as the program's start registers them (other tests may have registered them already).
            foreach (var service in new[] {
                Tuple.Create(new ServiceIdentifier(DorraBex.Components.Core.ComponentUpdateService.CoreServiceContext, typeof(DorraBex.Components.Core.Service.IComponentUpdateService)), typeof(DorraBex.Components.Core.Service.ComponentUpdateServiceWse)),
                Tuple.Create(new ServiceIdentifier(string.Empty, typeof(IComponentUpdateManager)), typeof(ComponentUpdateManager)) })
            {
                ServiceConfiguration.RemoveService(service.Item1);
                ServiceConfiguration.AddService(service.Item1, service.Item2);
            }
            var target = new MenuTarget();

            MenuBuilder.Instance.BuildMenuButtons(target, MenuBuilder.MenuType.MainMenu);

            // Help Contents and Index follow the installed help component, which other tests may have installed.
            var enabled = target.All().Where(i => i.Enabled && i.Name != "HelpContents" && i.Name != "HelpIndex").Select(i => i.Name).OrderBy(n => n);
            Assert.Equal(new[] { "About", "Actions", "GoTo", "Help", "Login" }, enabled);
            Assert.Contains(target.All(), i => i.Name == "Logout" && !i.Enabled);
            Assert.Contains(target.All(), i => i.Name == "KFI" && !i.Enabled);
        }

        [Fact]
        public void RegionalSettingsCheck_RejectsSpacesAndMissingValues_AndTheFixTurnsSpacesIntoSeparators()
        {
            Type checkType = App.GetType("DorraBex.Offline.Application.ApplicationStartup+RegionalSettingsCheck", true);
            object check = Activator.CreateInstance(checkType, true);
            MethodInfo isValid = checkType.GetMethod("CheckRegionalSettings", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string[]) }, null);
            MethodInfo fix = checkType.GetMethod("FixRegionalSetting", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.True((bool)isValid.Invoke(check, new object[] { new[] { "AM", "PM", ":", "HH:mm:ss", "/", "dd/MM/yyyy" } }));
            Assert.False((bool)isValid.Invoke(check, new object[] { new[] { "AM", "PM", ":", "HH mm ss", "/", "dd/MM/yyyy" } }));
            Assert.False((bool)isValid.Invoke(check, new object[] { new[] { "AM", null, ":", "HH:mm:ss", "/", "dd/MM/yyyy" } }));

            Assert.Equal("dd/MM/yyyy", fix.Invoke(check, new object[] { " dd MM yyyy ", "/", "dd/MM/yyyy" }));
            Assert.Equal("HH:mm:ss", fix.Invoke(check, new object[] { null, ":", "HH:mm:ss" }));
        }

        /// <summary>Stands for the lender's registration service; records what it was asked.</summary>
        private class RegistrationServer : ServiceClientFactory, IRegistrationWebService
        {
            public string AskedSince;
            public string Answer;

            public override object CreateServiceClient(string context, Type serviceType)
            {
                if (serviceType == typeof(IRegistrationWebService)) return this;
                throw new TypeLoadException(serviceType.FullName);
            }

            public string GetSystemParameters(string lastDownloaded) { AskedSince = lastDownloaded; return Answer; }
            public bool RemoveExistingAdminFromUser(string userName, string adminUserName) { throw new NotSupportedException(); }
        }

        [Fact]
        public void SystemParametersDownload_AsksForChangesSinceTheStoredSet_AndStoresTheNewOne()
        {
            var storage = new StorageManager();
            var stored = new XmlDocument();
            stored.LoadXml("<system_parameters LastUpdated='02022020 10:00:00'><Count>3</Count></system_parameters>");
            storage.Add(StorageManager.SYSTEM_PARAMS_KEY, stored);
            var server = new RegistrationServer { Answer = "<system_parameters LastUpdated='03032020 11:00:00'><Count>1</Count></system_parameters>" };
            ServiceConfiguration.ActiveFactory = server;
            try
            {
                var task = (ITask)Activator.CreateInstance(App.GetType("DorraBex.Offline.Application.DownloadSystemParametersTask", true), true);
                task.Execute();
            }
            finally
            {
                ServiceConfiguration.ActiveFactory = null;
            }

            Assert.Equal("02022020 10:00:00", server.AskedSince);
            var now = (XmlDocument)storage.GetData(StorageManager.SYSTEM_PARAMS_KEY);
            Assert.Equal("03032020 11:00:00", now.DocumentElement.GetAttribute("LastUpdated"));
        }

        [Fact]
        public void StorageUpgrade_AddsFormAndIllustrationTypeToOldIndexEntries_AndLeavesUpgradedOnes()
        {
            var index = new XmlDocument();
            index.LoadXml("<index><document><type>BTLDIP</type></document>"
                          + "<document><type>KFI</type><illustrationType>Residential</illustrationType><formType>Kfi</formType></document></index>");
            var task = new UpgradeStorageTask();

            typeof(UpgradeStorageTask).GetMethod("CreateFormTypeAndFormIllustrationInSearchIndexEntries", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(task, new object[] { index });

            var old = index.SelectSingleNode("/index/document[1]");
            Assert.Equal("Dip", old.SelectSingleNode("formType").InnerText);
            Assert.Equal("BuyToLet", old.SelectSingleNode("illustrationType").InnerText);
            Assert.Equal(1, index.SelectNodes("/index/document[2]/formType").Count);
        }

        [Fact]
        public void UpdaterExitCode_DecidesBetweenCompleteAndFailed_AndWhetherToRestart()
        {
            var outcomes = new List<string>();
            var helper = ApplicationUpdateHelper.CreateInstance((s, e) => outcomes.Add("complete"), (s, e) => outcomes.Add("failed"), (s, e) => outcomes.Add("restart"));
            var restartAfter = new List<bool>();

            foreach (int exitCode in new[] { 0, 1, 2, 3 })
            {
                helper.UpdaterProcess = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"exit " + exitCode + "\"") { UseShellExecute = false });
                helper.UpdaterProcess.WaitForExit();
                helper.ProcessUpdaterReturnCode(null, EventArgs.Empty);
                restartAfter.Add(helper.RestartRequired);
            }

            Assert.Equal(new[] { "complete", "complete", "failed", "failed" }, outcomes);
            Assert.Equal(new[] { false, true, true, false }, restartAfter);
        }

        [Fact]
        public void AnUpdaterThatCannotStart_RaisesFailed_SoTheLoginGoesOn()
        {
            // No CysaLix.exe in the working directory, nor beside the entry assembly: starting it throws.
            var outcomes = new List<string>();
            var helper = (ApplicationUpdateHelper)typeof(ApplicationUpdateHelper).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0]
                .Invoke(new object[] { (EventHandler)((s, e) => outcomes.Add("complete")), (EventHandler)((s, e) => outcomes.Add("failed")), null });
            string workingDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName);
            try
            {
                helper.InvokeApplicationUpdater("BRITERIOApplication.exe", Directory.GetCurrentDirectory(), "https://localhost/");
            }
            finally
            {
                Directory.SetCurrentDirectory(workingDirectory);
            }

            Assert.Equal(new[] { "failed" }, outcomes);
        }

        /// <summary>Stands for the Illustration form, keeping what it was opened with.</summary>
        private class IllustrationForm : System.Windows.Forms.Form
        {
            public readonly bool ReadOnly;
            public IllustrationForm(IShowForm frame, string formID, bool readOnly, bool generated, string kfiType) { ReadOnly = readOnly; }
        }

        [Fact]
        public void AFormAskedForReadOnly_IsOpenedReadOnly()
        {
            var frame = (mdiFrame)FormatterServices.GetUninitializedObject(typeof(mdiFrame));
            GC.SuppressFinalize(frame);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mdiFrame).TypeHandle); // registers the real forms
            FormUtilities.RegisterForm(new T2Kfi(), typeof(IllustrationForm));
            using (var main = new MainFrame())
            {
                main.Show();
                frame.ShowForm("T2KFI", "12", true);
                var opened = System.Windows.Forms.Application.OpenForms.OfType<IllustrationForm>().Single();
                opened.Dispose();
                Assert.True(opened.ReadOnly);
            }
        }

        [Fact]
        public void AnOfferThatCannotBeSaved_IsReported_AndNoChangeIsAnnounced()
        {
            var writer = new NonIndexedApplicationMetadataWriter();
            int changes = 0;
            writer.MetadataChanged += (s, e) => changes++;
            var unsaved = new Case(writer) { SaveId = Guid.NewGuid().ToString("N") };

            Assert.ThrowsAny<Exception>(() => writer.SaveOnlineOffer(unsaved, new OnlineOffer(12, 34, "00000000012-001", "01/02/2026")));
            Assert.Equal(0, changes);
        }
    }
}
