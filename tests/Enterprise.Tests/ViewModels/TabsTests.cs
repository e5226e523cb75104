/*
 * Tests the tab view models: the next and previous commands of MainTabsViewModel, a main tab's
 * errors and visibility gathered from its pages, TabLabelNumbering's labels, and FormTabsValidator
 * holding back an action. Page is a sub-tab whose relevance and error flags a test changes with
 * Set. Set raises both change events so listeners work out their state again. Form is a form view
 * model with no rules. AllButLastValidator marks every tab but the last as required.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Rules;
using DorraBex.ViewModels;
using DorraBex.ViewModels.ProductTransfer;
using DorraBex.ViewModels.Tabs;
using Xunit;

namespace Enterprise.Tests.ViewModels
{
    public class TabsTests
    {
        /// <summary>
        /// A page whose relevance and errors the test sets.
        /// </summary>
        private class Page : SubTabViewModelBase
        {
            /// <summary>
            /// A page starts shown and without errors until Set changes it.
            /// </summary>
            private bool _relevant = true;
            private bool _errors;

            public Page(string id)
            {
                Id = id;
                Text = id;
            }

            public override bool HasRelevance => _relevant;
            public override bool HasErrors => _errors;

            public void Set(bool relevant, bool errors)
            {
                _relevant = relevant;
                _errors = errors;
                // Raises the relevance event and then the errors event with a null property name,
                // so listeners recompute from the overridden flags.
                OnRelevanceChanged(null);
                OnErrorsChanged(new DataErrorsChangedEventArgs(null));
            }

            protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
            {
            }
        }

        private class Form : FormViewModelBase
        {
            public Form() : base(new ProductTransferDataModel(), new FormMetadata(null))
            {
            }

            static Form()
            {
                // The form's view model reads the support text, a token of the reference data the program loads at its start.
                DorraBex.Offline.Storage.ReferenceDataManager.GetReferenceDataManager();
            }

            public override IEnumerable<IBusinessRule> BusinessRules => new IBusinessRule[0];
            public override IEnumerable<IRelevanceRule> RelevanceRules => new IRelevanceRule[0];
            public override ICollection<IValidationRule> ValidationRules => new List<IValidationRule>();
        }

        /// <summary>
        /// An action resting on every tab but the last.
        /// </summary>
        private class AllButLastValidator : FormTabsValidator
        {
            /// <summary>
            /// With three tabs, indexes 0 and 1 are required and index 2 is not.
            /// </summary>
            protected override bool IsRequired(IList<MainTabViewModel> mainTabs, int index) => index < mainTabs.Count - 1;
        }

        [Fact]
        public void NextAndPreviousStepThroughTheShownPagesOfTheEnabledTabs()
        {
            var tabs = new MainTabsViewModel();
            var a1 = new Page("a1");
            var a2 = new Page("a2");
            var b1 = new Page("b1");
            var c1 = new Page("c1");
            tabs.AddMainTab(new MainTabViewModel(new[] { a1, a2 }) { Id = "A" });
            var b = new MainTabViewModel(new[] { b1 }) { Id = "B" };
            tabs.AddMainTab(b);
            tabs.AddMainTab(new MainTabViewModel(new[] { c1 }) { Id = "C" });

            // The first tab and its first page start selected.
            Assert.True(tabs.MainTabs[0].Selected && a1.Selected);

            // With a2 hidden and tab B disabled, Next from a1 skips them both and lands on c1. Tab
            // selection follows the page.
            a2.Set(false, false);
            b.IsEnabled = false;
            tabs.MoveNextCommand.Execute(null);
            Assert.True(c1.Selected);
            Assert.Equal(new[] { false, false, true }, tabs.MainTabs.Select(t => t.Selected));
            Assert.False(a1.Selected);

            // A page hidden while shown still moves on from where it stood.
            c1.Set(false, false);
            // Previous from the now hidden c1 skips disabled B and hidden a2, landing on a1.
            tabs.MovePreviousCommand.Execute(null);
            Assert.True(a1.Selected && tabs.MainTabs[0].Selected && !c1.Selected);
        }

        [Fact]
        public void MainTabErrorsAndVisibilityComeFromItsShownPages()
        {
            var page = new Page("p");
            var other = new Page("o");
            var tab = new MainTabViewModel(new[] { page, other });
            var raised = new List<string>();
            tab.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // Errors on a shown page set the tab's HasErrors and raise its PropertyChanged.
            page.Set(true, true);
            Assert.True(tab.HasErrors);
            Assert.Contains("HasErrors", raised);

            // A hidden page's errors don't count, and the tab stays visible while another page is
            // shown.
            page.Set(false, true);
            Assert.False(tab.HasErrors);
            Assert.True(tab.IsVisible);

            // Once every page is hidden, the tab is hidden.
            other.Set(false, false);
            Assert.False(tab.IsVisible);
        }

        [Fact]
        public void TabsAreNumberedOnlyWhileMoreThanOneIsShown()
        {
            var first = new Page("Employed1");
            var second = new Page("Employed2");
            var income = new Page("Income1");
            var income2 = new Page("Income2");
            // Only one employment page is shown when the numbering is set up.
            second.Set(false, false);

            var employments = new List<ITabText> { first, second };
            // The instances aren't kept, yet the later relabelling shows they stay hooked to the
            // pages' relevance changes.
            new TabLabelNumbering(employments, "Employment", "Employ. {0}");
            // The income labels follow the shown employment count, not their own. Both income
            // pages are shown throughout, yet they stay plain while only one employment is shown.
            new TabLabelNumbering(employments, new List<ITabText> { income, income2 }, "Income", "Income {0}");
            Assert.Equal(new[] { "Employment", "Employment", "Income", "Income" }, new[] { first.Text, second.Text, income.Text, income2.Text });

            second.Set(true, false);
            Assert.Equal(new[] { "Employ. 1", "Employ. 2", "Income 1", "Income 2" }, new[] { first.Text, second.Text, income.Text, income2.Text });

            var applicants = new List<ITabText> { new Page("Applicant1"), new Page("Applicant2") };
            // Fixed labels for each position replace the numbered format; with both pages shown
            // they read "1st Applicant" and "2nd Applicant".
            new TabLabelNumbering(applicants, "Applicant", "1st Applicant", "2nd Applicant");
            Assert.Equal(new[] { "1st Applicant", "2nd Applicant" }, applicants.Select(t => t.Text));
        }

        [Fact]
        public void AnActionIsHeldBackByEachShownRequiredTabWithErrors()
        {
            var form = new Form();
            var first = new Page("first");
            var second = new Page("second");
            var last = new Page("last");
            form.MainTabs.AddMainTab(new MainTabViewModel(new[] { first }) { Text = "first" });
            form.MainTabs.AddMainTab(new MainTabViewModel(new[] { second }) { Text = "second" });
            form.MainTabs.AddMainTab(new MainTabViewModel(new[] { last }) { Text = "last" });
            var validator = new AllButLastValidator();
            // Hooks the validator to the form's main tabs so it recomputes as their pages change.
            validator.SetListeners(form);
            var changes = 0;
            validator.ErrorsChanged += (s, e) => changes++;

            // The last tab isn't required, so its errors hold nothing back and raise no
            // ErrorsChanged.
            last.Set(true, true);
            Assert.False(validator.HasErrors);

            second.Set(true, true);
            Assert.True(validator.HasErrors);
            // The message names the tab by its Text, and the errors are reported under the
            // property name "FeesPaymentMade".
            Assert.Equal(new[] { "Please complete the second tab" }, validator.GetErrors("FeesPaymentMade").Cast<string>());
            Assert.Equal(1, changes);

            // Hiding the erroring page releases the hold and raises the second ErrorsChanged: one
            // event per change of outcome.
            second.Set(false, true);
            Assert.False(validator.HasErrors);
            Assert.Equal(2, changes);
        }
    }
}
