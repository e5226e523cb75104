/*
 * Event data that hands listeners the main tab, sub tab and ViewModelInfo given at construction,
 * none of which can be reset afterwards.
 */
using System;
using DorraBex.ViewModels.Extensions;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.Services
{
    public class FormViewModelErrorEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Internal, so only this assembly can create these arguments.
        /// </summary>
        internal FormViewModelErrorEventArgs(MainTabViewModel mainTab, SubTabViewModelBase subTab, ViewModelInfo viewModelInfo)
        {
            MainTab = mainTab;
            SubTab = subTab;
            ViewModelInfo = viewModelInfo;
        }
        #endregion

        #region Properties

        public MainTabViewModel MainTab { get; private set; }
        public SubTabViewModelBase SubTab { get; private set; }
        public ViewModelInfo ViewModelInfo { get; private set; }

        #endregion
    }
}
