/*
 * Builds typed wrappers around the tabs of a MainTabsViewModel. Fixed tabs are looked up by exact
 * Id, and Applicant and Property tabs are gathered into lists by Id prefix. Each Applicant or
 * Property tab's "Selected" change is re-raised as a change of SelectedApplicantTab or
 * SelectedPropertyTab, so bindings to those properties re-read them. SetMainTab selects a tab by
 * Id, or clears the current selection when no tab has that Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DorraBex.ViewModels.LegacyIntegration.TabViewModels;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration
{
    public class LegacyMainTabsViewModel : INotifyPropertyChanged
    {
        private readonly MainTabsViewModel _mainTabs;
        public event PropertyChangedEventHandler PropertyChanged;

        public LegacyMainTabsViewModel(MainTabsViewModel mainTabs)
        {
            _mainTabs = mainTabs;

            // GetMainTab returns null for an absent Id, so a wrapper can be built around null here
            // without any error.
            Illustration = new IllustrationTab(GetMainTab("Illustration"));
            Intermediary = new IntermediaryTab(GetMainTab("Intermediary"));
            Borrowing = new BorrowingTab(GetMainTab("Borrowing"));
            FinancialDetails=new  FinancialDetailsTab(GetMainTab("FinancialDetails"));
            MortgageRequired = new MortgageRequiredTab(GetMainTab("MortgageInfo"));

            Applicants= new List<ApplicantTab>();
            Properties = new List<PropertyTab>();

            // Prefix matching keeps MainTabs order, so tabs "Applicant1" and "Applicant2" become
            // Applicants[0] and Applicants[1], and an Id such as "ApplicantNotes" would also
            // match.
            foreach (MainTabViewModel tab in mainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Applicant")))
            {
                Applicants.Add(new ApplicantTab(tab));
            }

            foreach (MainTabViewModel tab in mainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Property")))
            {
                Properties.Add(new PropertyTab(tab));
            }

            DirectDebit = new DirectDebitTab(GetMainTab("DirectDebit"));
            Summary = new SummaryTab(GetMainTab("Summary"));
            Confirmation = new ConfirmationTab(GetMainTab("Confirmation"));

            foreach (MainTabViewModel propTab in _mainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Property")))
            {
                // The tab's own PropertyChanged is filtered to "Selected" and passed on under the
                // name of the wrapper's selection property.
                propTab.PropertyChanged += (o, a) =>
                {
                    if (a.PropertyName=="Selected")
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs(Utilities.StringUtils.StringFrom.Expr(()=>this.SelectedPropertyTab)));
                    }
                };
            }
            foreach (MainTabViewModel appTab in _mainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Applicant")))
            {
                appTab.PropertyChanged += (o, a) =>
                {
                    if (a.PropertyName=="Selected")
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs(Utilities.StringUtils.StringFrom.Expr(()=>this.SelectedApplicantTab)));
                    }
                };
            }
        }

        public IEnumerable<MainTabViewModel> GetAllMainTabs()
        {
            // ToList returns a copy, so later additions to or removals from MainTabs do not show
            // up in a list already returned.
            return _mainTabs.MainTabs.ToList();
        }

        public IllustrationTab Illustration { get; private set; }
        public IntermediaryTab Intermediary { get; private set; }
        public BorrowingTab Borrowing { get; private set; }
        public FinancialDetailsTab FinancialDetails { get; private set; }
        public MortgageRequiredTab MortgageRequired { get; private set; }
        public DirectDebitTab DirectDebit { get; private set; }
        public SummaryTab Summary { get; private set; }
        public ConfirmationTab Confirmation { get; private set; }
        public List<ApplicantTab> Applicants { get; private set; }
        public List<PropertyTab> Properties { get; private set; }

        public PropertyTab SelectedPropertyTab
        {
            // If no Property tab is selected, the first one is returned; if Properties is empty,
            // the indexer throws ArgumentOutOfRangeException.
            get { return Properties.FirstOrDefault(p => p.MainTabViewModel.Selected && p.MainTabViewModel.Id.StartsWith("Property")) ?? Properties[0]; }
        }
        public ApplicantTab SelectedApplicantTab
        {
            // Same fallback as SelectedPropertyTab: the first selected Applicant tab, else
            // Applicants[0], which throws when the list is empty.
            get { return Applicants.FirstOrDefault(a => a.MainTabViewModel.Selected && a.MainTabViewModel.Id.StartsWith("Applicant")) ?? Applicants[0]; }
        }


        private MainTabViewModel GetMainTab(string mainTabId)
        {
            // Returns null when no tab has this exact Id, and the first match when Ids repeat.
            return _mainTabs.MainTabs.FirstOrDefault(mt => mt.Id == mainTabId);
        }

        public MainTabViewModel GetTab(string mainTabId)
        {
            return _mainTabs.MainTabs.FirstOrDefault(mt => mt.Id == mainTabId);
        }

        /// <summary>
        /// Only the target tab's Selected is set to true here; whether other tabs lose their
        /// selection is left to MainTabViewModel.
        /// </summary>
        public void SetMainTab(string mainTabId)
        {
            MainTabViewModel newTab = _mainTabs.MainTabs.FirstOrDefault(mt => mainTabId == mt.Id);
            if(newTab != null)
            {
                newTab.Selected = true;
            } else
            {
                // For an unknown Id, only the first selected tab is cleared; for example,
                // SetMainTab("Unknown") while Summary is selected sets Summary.Selected to false.
                MainTabViewModel currentSelected = _mainTabs.MainTabs.FirstOrDefault(t => t.Selected);
                if(currentSelected != null)
                {
                    currentSelected.Selected = false;
                }
            }
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the delegate to a local avoids a null call if the last subscriber detaches
            // between the check and the invocation.
            var handler = PropertyChanged;
            if (handler != null) handler(this, e);
        }

    }
}
