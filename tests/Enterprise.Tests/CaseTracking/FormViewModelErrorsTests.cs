using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Rules;
using DorraBex.ViewModels;
using DorraBex.ViewModels.Services;
using DorraBex.ViewModels.Tabs;
using Xunit;

namespace Enterprise.Tests.CaseTracking
{
    /// <summary>
    /// The invalid-form list takes the errors of the shown tabs of a form view model, follows
    /// their changes, and shows the tab and field of a selected error.
    /// </summary>
    public class FormViewModelErrorsTests
    {
        private class Page : SubTabViewModelBase
        {
            public bool Relevant = true;
            public string Error;

            [Label("Surname")]
            public string Surname { get; set; }

            public override bool HasRelevance => Relevant;
            public override IEnumerable GetErrors(string propertyName) => Error == null ? new string[0] : new[] { Error };

            public void Changed()
            {
                OnRelevanceChanged(null);
                OnErrorsChanged(new DataErrorsChangedEventArgs("Surname"));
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

            public override IEnumerable<IBusinessRule> BusinessRules => new IBusinessRule[0];
            public override IEnumerable<IRelevanceRule> RelevanceRules => new IRelevanceRule[0];
            public override ICollection<IValidationRule> ValidationRules => new List<IValidationRule>();
        }

        private static (FormViewModelErrorsService, Page, List<string>) Start()
        {
            var page = new Page { Id = "Personal", Text = "personal", Error = "Required" };
            // The form's view model reads the support text, a token of the reference data the program loads at its start.
            DorraBex.Offline.Storage.ReferenceDataManager.GetReferenceDataManager();
            var form = new Form();
            form.MainTabs.AddMainTab(new MainTabViewModel(new[] { page }) { Id = "Applicant1", Text = "1st Applicant" });
            var service = new FormViewModelErrorsService();
            var events = new List<string>();
            service.CollectionChanged += (s, e) => events.Add(e.Action + ":" + ((FormViewModelError)(e.Action == NotifyCollectionChangedAction.Add ? e.NewItems : e.OldItems)[0]).Text);
            service.ProcessViewModel(form);
            return (service, page, events);
        }

        [Fact]
        public void ErrorsOfShownTabsAreListedAndFollowTheirChanges()
        {
            var (_, page, events) = Start();
            Assert.Equal(new[] { "Add:1st Applicant - personal - Surname (Required)" }, events);

            // A hidden page takes its errors off the list; shown again with a new text it adds them back.
            page.Relevant = false;
            page.Changed();
            page.Relevant = true;
            page.Error = "Too long";
            page.Changed();
            page.Error = null;
            page.Changed();
            Assert.Equal(new[]
            {
                "Add:1st Applicant - personal - Surname (Required)",
                "Remove:1st Applicant - personal - Surname (Required)",
                "Add:1st Applicant - personal - Surname (Too long)",
                "Remove:1st Applicant - personal - Surname (Too long)"
            }, events);
        }

        [Fact]
        public void SelectingAnErrorShowsItsTabsThenItsField()
        {
            var (service, page, _) = Start();
            FormViewModelError error = null;
            service.CollectionChanged += (s, e) => error = (FormViewModelError)e.NewItems[0];
            page.Error = "Other";
            page.Changed();

            var shown = new List<string>();
            service.MainTabSetFocus += (s, e) => shown.Add("main:" + e.PropertyName);
            service.SubTabSetFocus += (s, e) => shown.Add("sub:" + e.PropertyName);
            page.FocusChanged += (s, e) => shown.Add("field:" + e.PropertyName);
            error.OnSelected();

            Assert.Equal(new[] { "main:Applicant1", "sub:Personal", "field:Surname" }, shown);
            Assert.Equal("tab1stApp", error.Maintab.Id.ConvertMainTabIdToLegacyName());
            Assert.Equal("tabPersonalApp2", error.Subtab.Id.ConvertViewModelIdToSubTabName());
        }
    }
}
