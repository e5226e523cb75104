/*
 * Builds a real, shown form with a tab control holding five sub tab pages and two main tab labels,
 * and writes a two-main-tab configuration to the program's FAF config file. A TabManager is then
 * set up over them. xUnit creates a new instance for each test, so each test gets a fresh form and
 * manager; the constructor keeps a copy of any shipped config file and Dispose restores it. Tests
 * call the manager's navigation, validation display and main tab hide and show methods, then read
 * the selected page, the visible pages and the label state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel.Enums;
using DorraBex.Forms.Controls;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.Framework.RuleEngine;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Popup;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using Xunit;

namespace Enterprise.Tests.FormsControls
{
    /// <summary>
    /// The tab manager steps through the sub tabs of the main tab on screen, moves on to the next
    /// or previous main tab at either end, and colours tabs complete from the validation errors.
    /// </summary>
    public class TabManagerTests : IDisposable
    {
        /// <summary>
        /// mainA has three sub tabs and mainB has two. Only tabA1 lists a field, f1, which ties the
        /// validation test's error to that tab.
        /// </summary>
        private const string Config =
            "<form><config>" +
            "<maintab name='mainA'><tab name='tabA1'><field name='f1'/></tab><tab name='tabA2'/><tab name='tabA3'/></maintab>" +
            "<maintab name='mainB'><tab name='tabB1'/><tab name='tabB2'/></maintab>" +
            "</config></form>";

        /// <summary>
        /// Gives fixed residential and FAF answers for INROForm and empty results for every other
        /// member; the rest of its behaviour is the ordinary Form's.
        /// </summary>
        private class FafForm : Form, INROForm
        {
            IllustrationType INROForm.IllustrationType { get { return IllustrationType.Residential; } }
            FormType INROForm.FormType { get { return FormType.Faf; } }
            event EventHandler INROForm.FormClosing { add { } remove { } }
            event Changed INROForm.DataChanged { add { } remove { } }
            BriterioTabControl INROForm.getTabControl() { return null; }
            Hashtable INROForm.GetControlDictionary() { return null; }
            void INROForm.Save(bool notifyUser) { }
            object INROForm.GetTabManager() { return null; }
            string INROForm.FormID { get { return null; } }
            XmlDocument INROForm.FormData { get { return null; } }
            XmlNode INROForm.getNode(string xPath) { return null; }
            ModelBase INROForm.Model { get { return null; } }
            IViewModel INROForm.ViewModel { get { return null; } }
            RuleEngine INROForm.RuleEngine { get { return null; } }
            ContextualInfo INROForm.ContextualInfo { get { return null; } }
        }

        private static readonly string ConfigFile = Path.Combine(StorageManager.ConfigFolder, StorageManager.FAF_CONFIG_KEY + ".xml");

        /// <summary>
        /// The form is 800 wide.
        /// </summary>
        private readonly FafForm _form = new FafForm { Width = 800 };
        private readonly BriterioTabControl _tabs = new BriterioTabControl();
        private readonly TabLabel _mainA = new TabLabel { Name = "mainA", Index = 0 };
        /// <summary>
        /// Left 89 places mainB beside mainA; the hide and show test expects mainA to take this
        /// position when it moves to the end.
        /// </summary>
        private readonly TabLabel _mainB = new TabLabel { Name = "mainB", Index = 1, Left = 89 };
        private readonly TabManager _manager;
        private readonly List<string> _validated = new List<string>();

        public TabManagerTests()
        {
            // The form configuration is read from the program's Config folder.
            var document = new XmlDocument();
            document.LoadXml(Config);
            Directory.CreateDirectory(StorageManager.ConfigFolder);
            // The shipped configuration is put back afterwards.
            if (File.Exists(ConfigFile))
                File.Copy(ConfigFile, ConfigFile + ".shipped", true);
            // Save overwrites any existing config file at this path.
            document.Save(ConfigFile);

            foreach (string page in new[] { "tabA1", "tabA2", "tabA3", "tabB1", "tabB2" })
                _tabs.Controls.Add(new BriterioTabPageControl { Name = page, Visible = page.StartsWith("tabA") });
            var next = new Button();
            var previous = new Button();
            _form.Controls.AddRange(new Control[] { _tabs, _mainA, _mainB, next, previous, new Label { Name = "lblFiller" } });
            // Page changes are only raised once the tab control has a window, as on a shown form.
            _form.Show();
            // As on the forms, a main tab click switches the main tab once the manager exists.
            _mainA.Clicked += (s, e) => { if (_manager != null) _manager.TabClicked(_mainA); };
            // The handlers check for null because _manager is assigned after they are attached.
            _mainB.Clicked += (s, e) => { if (_manager != null) _manager.TabClicked(_mainB); };

            _manager = new TabManager(_form, next, previous, _tabs, document.SelectSingleNode("/form/config"),
                new SuspendFormLayout(_tabs, new[] { _mainA, _mainB }));
            // Records the name of each sub tab the manager asks to have validated.
            _manager.ValidateThisTab += name => _validated.Add(name);
        }

        public void Dispose()
        {
            _form.Dispose();
            // The test config is removed; if a shipped copy was saved, it is moved back into
            // place.
            File.Delete(ConfigFile);
            if (File.Exists(ConfigFile + ".shipped"))
                File.Move(ConfigFile + ".shipped", ConfigFile);
        }

        private string[] VisiblePages()
        {
            // AllTabPages includes hidden pages, so filtering on Visible gives the pages shown for
            // the current main tab, in page order.
            return _tabs.AllTabPages.Where(p => p.Visible).Select(p => p.Name).ToArray();
        }

        [Fact]
        public void NextAndPrevious_StepThroughVisibleSubTabs_AndCrossToTheNeighbouringMainTab()
        {
            Assert.Equal("tabA1", _tabs.SelectedTab.Name);
            _manager.MoveToNextTab();
            _manager.MoveToNextTab();
            Assert.Equal("tabA3", _tabs.SelectedTab.Name);

            // Moving past mainA's last sub tab switches to mainB and selects its first page.
            _manager.MoveToNextTab();

            Assert.Equal("mainB", _manager.ActiveHighLevelTab);
            Assert.Equal("tabB1", _tabs.SelectedTab.Name);
            Assert.Equal(new[] { "tabB1", "tabB2" }, VisiblePages());
            Assert.True(_mainB.TabIsCurrent);
            Assert.False(_mainA.TabIsCurrent);

            // Leaving a sub tab of the main tab on screen has it validated.
            _manager.MoveToNextTab();
            Assert.Equal("tabB2", _tabs.SelectedTab.Name);
            // Leaving tabB1 for tabB2 asks for tabB1 to be validated.
            Assert.Equal("tabB1", _validated.Last());

            // A sub tab hidden meanwhile stays hidden when its main tab comes back.
            _manager.SetSubTabVisibilityForAllContexts("tabA3", false);
            // The first move goes from tabB2 to tabB1. The second crosses back to mainA and lands
            // on tabA2, its last visible page, because tabA3 was hidden.
            _manager.MoveToPreviousTab();
            _manager.MoveToPreviousTab();

            Assert.Equal("mainA", _manager.ActiveHighLevelTab);
            Assert.Equal("tabA2", _tabs.SelectedTab.Name);
            Assert.Equal(new[] { "tabA1", "tabA2" }, VisiblePages());
        }

        [Fact]
        public void Previous_StepsBackOntoTheFirstPage()
        {
            _manager.MoveToNextTab();
            Assert.Equal("tabA2", _tabs.SelectedTab.Name);

            // Moving back from the second page returns to the first page instead of stopping.
            _manager.MoveToPreviousTab();

            Assert.Equal("tabA1", _tabs.SelectedTab.Name);
        }

        [Fact]
        public void ValidationResults_MarkATabAndItsMainTabComplete_OnlyWhenNoFieldHasAnError()
        {
            var data = new XmlDocument();
            // An error_level of 2 marks f1, which belongs to tabA1, as an error.
            data.LoadXml("<data><field name='f1' value=''><errors error_level='2'/></field></data>");

            _manager.displayValidationResults(data);

            Assert.False(_tabs.AllTabPages["tabA1"].Completed);
            // tabA2 has no fields, so it counts as complete.
            Assert.True(_tabs.AllTabPages["tabA2"].Completed);
            Assert.False(_mainA.TabCompleted);
            // mainB's tabs have no fields, so mainB is complete; mainA is not, because tabA1 has
            // an error.
            Assert.True(_mainB.TabCompleted);

            // With the level lowered to 1, the same field no longer counts as an error.
            data.SelectSingleNode("//errors").Attributes["error_level"].Value = "1";

            _manager.displayValidationResults(data);
            Assert.True(_tabs.AllTabPages["tabA1"].Completed);
            Assert.True(_mainA.TabCompleted);
        }

        [Fact]
        public void HidingAMainTab_ClosesItsGap_AndShowingItAgainAddsItAtTheEnd()
        {
            _manager.HideMainTab(_mainA);

            // A hidden main tab gets Index -1, and the tab after it moves to Index 0 and Left 0.
            Assert.Equal(-1, _mainA.Index);
            Assert.Equal(0, _mainB.Index);
            Assert.Equal(0, _mainB.Left);

            _manager.ShowMainTab(_mainA);

            // Shown again, mainA goes after mainB at Index 1 and takes mainB's old Left of 89.
            Assert.Equal(1, _mainA.Index);
            Assert.Equal(89, _mainA.Left);
            Assert.Equal(0, _mainB.Index);
        }
    }
}
