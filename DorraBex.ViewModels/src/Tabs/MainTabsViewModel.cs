using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Tabs
{
    /// <summary>
    /// The main tabs of a form, of which one is selected (the first one added until another is),
    /// and the commands stepping through the visible pages of the enabled, visible tabs in order.
    /// </summary>
    public class MainTabsViewModel : INotifyPropertyChanged
    {
        private MainTabViewModel _selectedMainTab;

        public MainTabsViewModel()
        {
            MainTabs = new ObservableCollection<MainTabViewModel>();
            MoveNextCommand = new DelegateCommand(o => MoveBy(1));
            MovePreviousCommand = new DelegateCommand(o => MoveBy(-1));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<MainTabViewModel> MainTabs { get; private set; }

        public ICommand MoveNextCommand { get; private set; }

        public ICommand MovePreviousCommand { get; private set; }

        public MainTabViewModel SelectedMainTab
        {
            get { return _selectedMainTab; }
            private set
            {
                if (_selectedMainTab == value)
                {
                    return;
                }

                _selectedMainTab = value;
                OnPropertyChanged("SelectedMainTab");
            }
        }

        public void AddMainTab(MainTabViewModel mainTab)
        {
            MainTabs.Add(mainTab);
            mainTab.PropertyChanged += HandleMainTabPropertyChanged;

            if (mainTab.Selected || SelectedMainTab == null)
            {
                mainTab.Selected = true;
                HandleMainTabSelected(mainTab);
            }
        }

        /// <summary>
        /// Moves the prefix's tab at the given position (among the tabs whose Id starts with the
        /// prefix) to after the last of them, as a list item removed from its place moves to the
        /// end of its collection.
        /// </summary>
        public void MoveMainTab(string idPrefix, int index)
        {
            var tabs = MainTabs.Where(mt => mt.Id != null && mt.Id.StartsWith(idPrefix)).ToList();
            if (index < 0 || index >= tabs.Count - 1)
            {
                return;
            }

            var oldPosition = MainTabs.IndexOf(tabs[index]);
            var newPosition = MainTabs.IndexOf(tabs[tabs.Count - 1]);
            MainTabs.Move(oldPosition, newPosition);
        }

        private void HandleMainTabPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var mainTab = (MainTabViewModel)sender;
            if (args.PropertyName == "Selected" && mainTab.Selected)
            {
                HandleMainTabSelected(mainTab);
            }
        }

        private void HandleMainTabSelected(MainTabViewModel mainTab)
        {
            foreach (var other in MainTabs.Where(mt => mt != mainTab && mt.Selected).ToList())
            {
                other.Selected = false;
            }

            SelectedMainTab = mainTab;
        }

        /// <summary>
        /// Selects the nearest shown page of an enabled, shown main tab in the given direction (+1
        /// or -1) from the selected page, which may itself have been hidden or disabled meanwhile;
        /// nothing happens past either end.
        /// </summary>
        private void MoveBy(int direction)
        {
            var pages = MainTabs.SelectMany(mt => mt.SubTabs.Select(st => new { MainTab = mt, SubTab = st })).ToList();
            var current = SelectedMainTab == null ? null : SelectedMainTab.SelectedSubTab;
            var index = pages.FindIndex(p => p.SubTab == current);
            if (index < 0)
            {
                return;
            }

            for (var i = index + direction; i >= 0 && i < pages.Count; i += direction)
            {
                if (pages[i].MainTab.IsEnabled && pages[i].MainTab.IsVisible && pages[i].SubTab.IsVisible)
                {
                    pages[i].SubTab.Selected = true;
                    return;
                }
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
