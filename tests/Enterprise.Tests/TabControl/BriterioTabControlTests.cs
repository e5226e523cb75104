/*
 * Tests BriterioTabControl, which keeps every page in AllTabPages while TabPages lists only the
 * pages that show a tab. The tests cover hiding and showing pages, its two selection events and
 * the SelectedTabEvents switch, a shared-control page whose controls move to whichever page is
 * selected, and the event order when a TabLabel is clicked. The controls are created without a
 * form, so CreateControl is called explicitly before selection is tested.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.TabControl;
using Xunit;

namespace Enterprise.Tests.TabControl
{
    public class BriterioTabControlTests
    {
        private static BriterioTabControl CreateTabControl(params string[] pageNames)
        {
            // Pages are added in argument order, each named and labelled with the same string.
            var tabControl = new BriterioTabControl();
            foreach (string name in pageNames)
            {
                tabControl.Controls.Add(new BriterioTabPageControl { Name = name, Text = name });
            }
            // Selection changes are only raised once the control has a window, as on a shown form.
            tabControl.CreateControl();
            return tabControl;
        }

        [Fact]
        public void HiddenPage_LosesItsTabButKeepsItsPlace()
        {
            BriterioTabControl tabControl = CreateTabControl("tabA", "tabB", "tabC");
            BriterioTabPageControl tabB = tabControl.AllTabPages["tabB"];

            tabB.Visible = false;

            Assert.Equal(new[] { "tabA", "tabC" }, tabControl.TabPages.Cast<TabPage>().Select(p => p.Name));
            Assert.Equal(3, tabControl.AllTabPages.Count);
            // A hidden page keeps its index among all pages, here 1.
            Assert.Equal(1, tabB.Index);
            Assert.Null(tabControl.AllTabPages["tabMissing"]);

            tabB.Visible = true;

            // Showing the page again puts its tab back in its original place, between tabA and
            // tabC, not at the end.
            Assert.Equal(new[] { "tabA", "tabB", "tabC" }, tabControl.TabPages.Cast<TabPage>().Select(p => p.Name));
        }

        [Fact]
        public void Selecting_RaisesEventsWithThePreviousTab_AndSelectedTabEventsSilencesOnlySelectedTabChanged()
        {
            BriterioTabControl tabControl = CreateTabControl("tabA", "tabB", "tabC");
            var selected = new List<SelectedTabChangedEventArgs>();
            var active = new List<ActiveTabChangedEventArgs>();
            // Selected before the handlers are attached, so this change is not recorded.
            tabControl.SelectedTab = tabControl.AllTabPages["tabA"];
            tabControl.SelectedTabChanged += (s, e) => selected.Add(e);
            tabControl.ActiveTabChanged += (s, e) => active.Add(e);

            // Selecting through the page's own Selected property must update the control and raise
            // the events.
            tabControl.AllTabPages["tabC"].Selected = true;

            Assert.Equal(2, tabControl.SelectedIndex);
            Assert.True(tabControl.AllTabPages["tabC"].Selected);
            // Exactly one SelectedTabChanged, carrying both the new tab and the one it replaced.
            Assert.Equal("tabC", selected.Single().Tab.Name);
            Assert.Equal("tabA", selected.Single().PreviousSelectedTab.Name);

            // Turning SelectedTabEvents off silences only SelectedTabChanged. ActiveTabChanged
            // still fires, with tabC as the previous tab.
            tabControl.SelectedTabEvents = false;
            tabControl.SelectedIndex = 1;

            Assert.Equal("tabB", tabControl.SelectedTab.Name);
            Assert.Single(selected);
            Assert.Equal("tabC", active.Last().PreviousActiveTab.Name);
        }

        [Fact]
        public void SharedControlPage_ShowsNoTab_AndItsControlsFollowTheSelectedPage()
        {
            var tabControl = new BriterioTabControl();
            var shared = new BriterioTabPageControl { Name = "shared" };
            var nextButton = new Button();
            shared.Controls.Add(nextButton);
            tabControl.Controls.Add(shared);
            tabControl.Controls.Add(new BriterioTabPageControl { Name = "tabA" });
            tabControl.Controls.Add(new BriterioTabPageControl { Name = "tabB" });
            // The flag is set after the page is added and before the handle is created.
            shared.IsSharedControlPage = true;
            tabControl.CreateControl();

            tabControl.SelectedTab = tabControl.AllTabPages["tabB"];

            // The shared page is hidden and gets no tab of its own.
            Assert.False(shared.Visible);
            Assert.Equal(new[] { "tabA", "tabB" }, tabControl.TabPages.Cast<TabPage>().Select(p => p.Name));
            // The shared page's controls are reparented onto the selected page and follow it when
            // the selection changes.
            Assert.Same(tabControl.AllTabPages["tabB"], nextButton.Parent);

            tabControl.SelectedTab = tabControl.AllTabPages["tabA"];

            Assert.Same(tabControl.AllTabPages["tabA"], nextButton.Parent);
        }

        [Fact]
        public void ClickingATabLabel_MakesItTheOnlyCurrentTab()
        {
            var panel = new Panel();
            var first = new TabLabel { Name = "first", TabIsCurrent = true };
            var second = new TabLabel { Name = "second" };
            panel.Controls.Add(first);
            panel.Controls.Add(second);
            var raised = new List<string>();
            second.BeforeClick += (s, e) => raised.Add("before");
            second.Clicked += (s, e) => raised.Add("clicked");
            second.AfterClick += (s, e) => raised.Add("after");

            // The click handler is called directly because no mouse input is sent.
            second.lblTab_Click(second, System.EventArgs.Empty);

            // Clicking one label clears TabIsCurrent on its siblings in the same parent.
            Assert.False(first.TabIsCurrent);
            Assert.True(second.TabIsCurrent);
            // The three events fire in this order for a single click.
            Assert.Equal(new[] { "before", "clicked", "after" }, raised);
        }
    }
}
