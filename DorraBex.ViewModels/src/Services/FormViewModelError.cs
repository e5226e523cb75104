using System;
using DorraBex.Offline.Forms.Shared;
using DorraBex.ViewModels.Extensions;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.Services
{
    /// <summary>
    /// One invalid field of a form view model, listed as "main tab - sub tab - label (error)" like
    /// the legacy entries. Selecting it asks for its tab and field to be shown.
    /// </summary>
    public class FormViewModelError : ListItem
    {
        public FormViewModelError(MainTabViewModel maintab, SubTabViewModelBase subtab, ViewModelInfo viewModelInfo)
        {
            Maintab = maintab;
            Subtab = subtab;
            ViewModelInfo = viewModelInfo;
            IsVisible = maintab.IsVisible && subtab.IsVisible && viewModelInfo.IsRelevant;
            // Items of a list carry their 1-based position after the sub tab, as legacy entries do.
            string subTabText = viewModelInfo.Index.HasValue ? subtab.Text + " " + (viewModelInfo.Index.Value + 1) : subtab.Text;
            m_text = string.Format("{0} - {1} - {2} ({3})", maintab.Text, subTabText, viewModelInfo.Label, viewModelInfo.GetError());
        }

        public event EventHandler<FormViewModelErrorEventArgs> Selected;

        public MainTabViewModel Maintab { get; private set; }

        public SubTabViewModelBase Subtab { get; private set; }

        public ViewModelInfo ViewModelInfo { get; private set; }

        /// <summary>
        /// Whether the tabs and the field were shown when the error was taken.
        /// </summary>
        public bool IsVisible { get; private set; }

        public void OnSelected()
        {
            var handler = Selected;
            if (handler != null)
            {
                handler(this, new FormViewModelErrorEventArgs(Maintab, Subtab, ViewModelInfo));
            }
        }
    }
}
