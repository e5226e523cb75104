/*
 * Holds a main tab's pages and keeps its visibility, error state and page selection in step with
 * them. AddSubTab subscribes to each page's PropertyChanged, and IsVisible, HasErrors and Selected
 * changes from pages flow through HandleSubTabPropertyChanged to be re-raised as this tab's own
 * changes. Selection runs both ways: selecting the tab selects a page, and a page selected
 * directly deselects its siblings and selects the tab. SetField's equality check ends the loop
 * between the two. Every HasErrors change is also raised as ErrorsChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DorraBex.ViewModels.Tabs
{
    /// <summary>
    /// A main tab and its pages. It is visible while it has no pages or any page is visible, and
    /// has errors while a visible page has errors. One page at a time is selected.
    /// </summary>
    public class MainTabViewModel : ITabText
    {
        private string _id;
        private string _text;
        private bool _selected;
        private bool _isEnabled = true;
        private SubTabViewModelBase _selectedSubTab;

        public MainTabViewModel()
        {
            // The collection is created here so that the other constructor, chained through this
            // one, can add pages to it.
            SubTabs = new ObservableCollection<SubTabViewModelBase>();
        }

        public MainTabViewModel(IEnumerable<SubTabViewModelBase> subTabs)
            : this()
        {
            // Pages go through AddSubTab so that each one is subscribed and any preselected page
            // is honoured.
            foreach (var subTab in subTabs)
            {
                AddSubTab(subTab);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with every HasErrors change: a page's errors or its visibility changed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public ObservableCollection<SubTabViewModelBase> SubTabs { get; private set; }

        public string Id
        {
            get { return _id; }
            set { SetField(ref _id, value, "Id"); }
        }

        public string Text
        {
            get { return _text; }
            set { SetField(ref _text, value, "Text"); }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetField(ref _isEnabled, value, "IsEnabled"); }
        }

        public bool IsVisible
        {
            // A tab with no pages stays visible; otherwise one visible page is enough.
            get { return SubTabs.Count == 0 || SubTabs.Any(st => st.IsVisible); }
        }

        public bool HasErrors
        {
            // Errors on hidden pages are ignored, which is why an IsVisible change from a page
            // also re-raises HasErrors.
            get { return SubTabs.Any(st => st.IsVisible && st.HasErrors); }
        }

        /// <summary>
        /// Selecting the tab selects its current page, the first visible one when none was chosen;
        /// leaving it deselects that page.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                // When SetField returns false, the setter stops here, which also ends the loop.
                // When a page reports its Selected change, HandleSubTabSelected sets Selected =
                // true again, and that second call changes nothing because _selected is already
                // true.
                if (!SetField(ref _selected, value, "Selected"))
                {
                    return;
                }

                if (_selected)
                {
                    // A remembered page wins. SelectedSubTab is not cleared on deselection, so
                    // returning to the tab reopens the page last shown; without one, the first
                    // visible page is used.
                    var subTab = SelectedSubTab ?? SubTabs.FirstOrDefault(st => st.IsVisible);
                    if (subTab != null)
                    {
                        subTab.Selected = true;
                    }
                }
                else if (SelectedSubTab != null)
                {
                    SelectedSubTab.Selected = false;
                }
            }
        }

        public SubTabViewModelBase SelectedSubTab
        {
            get { return _selectedSubTab; }
            private set { SetField(ref _selectedSubTab, value, "SelectedSubTab"); }
        }

        public void AddSubTab(SubTabViewModelBase subTab)
        {
            SubTabs.Add(subTab);
            // The page is subscribed before the selection checks below, so a Selected change it
            // reports from subTab.Selected = true reaches HandleSubTabPropertyChanged.
            subTab.PropertyChanged += HandleSubTabPropertyChanged;

            if (subTab.Selected)
            {
                HandleSubTabSelected(subTab);
            }
            else if (Selected && SelectedSubTab == null && subTab.IsVisible)
            {
                subTab.Selected = true;
            }

            // IsVisible and HasErrors are computed from SubTabs, so both are re-raised after every
            // addition.
            OnPropertyChanged("IsVisible");
            OnPropertyChanged("HasErrors");
        }

        private void HandleSubTabPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var subTab = (SubTabViewModelBase)sender;
            switch (args.PropertyName)
            {
                case "IsVisible":
                    OnPropertyChanged("IsVisible");
                    OnPropertyChanged("HasErrors");
                    break;
                case "HasErrors":
                    OnPropertyChanged("HasErrors");
                    break;
                case "Selected":
                    // Only selection is handled. A page turning Selected to false leaves
                    // SelectedSubTab still pointing at it.
                    if (subTab.Selected)
                    {
                        HandleSubTabSelected(subTab);
                    }
                    break;
            }
        }

        /// <summary>
        /// A page selected directly also selects its main tab.
        /// </summary>
        private void HandleSubTabSelected(SubTabViewModelBase subTab)
        {
            // ToList fixes the set of selected siblings before any of them is changed.
            foreach (var other in SubTabs.Where(st => st != subTab && st.Selected).ToList())
            {
                other.Selected = false;
            }

            SelectedSubTab = subTab;
            Selected = true;
        }

        private bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

            var errorsHandler = ErrorsChanged;
            if (propertyName == "HasErrors" && errorsHandler != null)
            {
                // A null property name in DataErrorsChangedEventArgs refers to the errors of the
                // whole object, not of a single property.
                errorsHandler(this, new DataErrorsChangedEventArgs(null));
            }
        }
    }
}
