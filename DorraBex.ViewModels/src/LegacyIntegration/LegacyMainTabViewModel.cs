/*
 * Wraps one MainTabViewModel and gives access to its sub-tabs by Id, throwing an exception instead
 * of returning null when the wrapped tab or a requested sub-tab is missing.
 */
using System.ComponentModel;
using System.Linq;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration
{
    public class LegacyMainTabViewModel : INotifyPropertyChanged
    {
        private readonly MainTabViewModel _mainTabViewModel;

        /// <summary>
        /// The argument is stored without a check, so a null is only reported later, when
        /// MainTabViewModel is first read.
        /// </summary>
        public LegacyMainTabViewModel(MainTabViewModel mainTabViewModel)
        {
            _mainTabViewModel = mainTabViewModel;
        }

        public MainTabViewModel MainTabViewModel
        {
            get
            {
                if(_mainTabViewModel == null)
                {
                    throw new System.NullReferenceException("MainTabViewModel is begin accessed but has not been constructed.");
                }
                return _mainTabViewModel;
            }
        }

        public SubTabViewModelBase GetSubTab(string subTabId)
        {
            // Matching is by exact, case-sensitive Id, and if Ids repeat, the first sub-tab in
            // SubTabs order is returned.
            SubTabViewModelBase subTab = MainTabViewModel.SubTabs.FirstOrDefault(st => subTabId == st.Id);
            if(subTab == null)
            {
                throw new System.NullReferenceException($"GetSubTab for tab '{subTabId}' returned null.");
            }

            return subTab;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            // The handler is copied to a local first so that a subscriber detaching between the
            // null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if(handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
